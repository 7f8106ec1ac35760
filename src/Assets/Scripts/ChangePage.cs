/*
 * On click, raises a static event with the configured page step, for example -1 to go back.
 */
using UnityEngine;

public class ChangePage : MonoBehaviour
{
	public int pageIncrement = 1;

	public static event pageChangeHandler incrementPage;

	public delegate void pageChangeHandler(int increment);

	public void OnMouseUp()
	{
		if (incrementPage != null)
		{
			incrementPage(this.pageIncrement);
		}
	}
}
