/*
 * Shows one page of a GameObject list at a time by activating only that page's elements and
 * toggling the previous and next buttons. PaginationSetup events supply the elements, page size
 * and page, and ChangePage and Swiper events move the page by an increment. All of these handlers
 * are subscribed only while the component is enabled.
 */
using UnityEngine;

public class Pagination : MonoBehaviour
{
	private int currentPage = 0;
	private int elementsPerPage = 1;
	private GameObject[] elements;
	public GameObject previousButton;
	public GameObject nextButton;

	public delegate void pageChangeNotificationHandler(int page, GameObject currentElement);
	/// <summary>
	/// Raised after each redraw of a non-empty list, with the page index and the first element on
	/// that page.
	/// </summary>
	public static event pageChangeNotificationHandler pageChanged;

	void OnEnable()
	{
		ChangePage.incrementPage += incrementPage;
		PaginationSetup.setPaginationContent += setElements;
		PaginationSetup.setPerPage += setPerPage;
		PaginationSetup.setCurrentPage += setCurrentPage;
		PaginationSetup.clearPaginationContent += clearElements;
		Swiper.horizontalSwipeHappened += incrementPage;
	}

	void OnDisable()
	{
		ChangePage.incrementPage -= incrementPage;
		PaginationSetup.setPaginationContent -= setElements;
		PaginationSetup.setPerPage -= setPerPage;
		PaginationSetup.setCurrentPage -= setCurrentPage;
		PaginationSetup.clearPaginationContent -= clearElements;
		Swiper.horizontalSwipeHappened -= incrementPage;
	}

	private void incrementPage(int increment)
	{
		currentPage+=increment;
		// Clamps to 0..pages-1; with no elements the upper bound is -1, so the next check brings
		// the page back to 0.
		if(currentPage >= numberOfPages()-1)
		{
			currentPage = numberOfPages()-1;
		}
		if(currentPage < 0)
		{
			currentPage = 0;
		}
		setPageDisplay();
	}

	private void setPerPage(int perPage)
	{
		elementsPerPage = perPage;
	}

	private void setButton(GameObject button, bool on)
	{
		if(button != null) button.SetActive(on);
	}

	private void setCurrentPage(int page)
	{
		currentPage = page;
		incrementPage(0); //keeps the page inside the content
	}

	private void setElements(GameObject[] elements)
	{
		this.elements = elements;
		setPageDisplay();
	}

	private int numberOfPages()
	{
		if(elements == null)
		{
			return 0;
		}
		// Rounds up so that a partly filled last page still counts: 5 elements at 2 per page give
		// Ceil(2.5) = 3 pages.
		return (int)Mathf.Ceil(((float)elements.Length) / ((float)elementsPerPage));
	}

	private void setPageDisplay()
	{
		if(elements != null)
		{
			if(elements.Length > 0)
			{
				for(int i = 0; i < elements.Length; i++)
				{
					elements[i].SetActive(false);
				}
				// This is the index of the page's first element, so page 2 at 2 per page starts at
				// index 4.
				int midPoint = currentPage * elementsPerPage;
				for(int i = midPoint; i < midPoint + elementsPerPage; i++)
				{
					// The last page may be only partly filled, so indexes past the end are
					// skipped.
					if(i < elements.Length)
					{
						elements[i].SetActive(true);
					}
				}
				
				if(currentPage == 0)
				{
					setButton(previousButton, false);
				}
				else if(currentPage > 0 && numberOfPages() > 0)
				{
					setButton(previousButton, true);
				}
				if (currentPage >= numberOfPages() - 1)
				{
					setButton(nextButton, false);
				}
				else if (currentPage >= 0 && numberOfPages() > 1)
				{
					setButton(nextButton, true);
				}
				if(pageChanged != null)
				{
					pageChanged(currentPage, elements[midPoint]);
				}
			}
			else
			{
				setButton(previousButton, false);
				setButton(nextButton, false);
			}
		}
		else
		{
			setButton(previousButton, false);
			setButton(nextButton, false);
		}
	}

	private void clearElements()
	{
		if(elements != null)
		{
			for(int i = 0; i < elements.Length; i++)
			{
				Destroy(elements[i]);
			}
			elements = null;
			// This goes through the clamp with no elements, so the page is 0 and the redraw hides
			// both buttons.
			setCurrentPage(0);
		}
	}
}
