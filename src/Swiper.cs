using UnityEngine;

public class Swiper : MonoBehaviour
{
	public delegate void swipeHandler(int increment);
	public static event swipeHandler horizontalSwipeHappened;

	//part of the screen width a drag must cross to count as a swipe
	public float swipeWidth = 0.25f;

	private bool swiping = false;
	private Vector3 swipeStart;

	void Update()
	{
		if(Input.GetMouseButton(0))
		{
			if(!swiping)
			{
				swiping = true;
				swipeStart = Input.mousePosition;
			}
		}
		else if(swiping)
		{
			swiping = false;
			float distance = Input.mousePosition.x - swipeStart.x;
			if(Mathf.Abs(distance) > Screen.width * swipeWidth && horizontalSwipeHappened != null)
			{
				//to the left shows the next page
				horizontalSwipeHappened(distance < 0 ? 1 : -1);
			}
		}
	}
}
