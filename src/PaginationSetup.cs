/*
 * Relays calls made from the editor to static events, so any pagination listener can receive
 * content, a page size, a page number or a clear request. Each wrapper checks for subscribers
 * first, so calling one while nothing listens does nothing.
 */
using UnityEngine;

public class PaginationSetup : MonoBehaviour {

	public delegate void paginationContentHandler(GameObject[] elements);
	public delegate void paginationContentRemoveHandler();
	public delegate void paginationPageSizeHandler(int perPage);
	public delegate void paginationPageSetHandler(int page);
	public static event paginationContentHandler setPaginationContent;
	public static event paginationPageSizeHandler setPerPage;
	public static event paginationPageSetHandler setCurrentPage;
	public static event paginationContentRemoveHandler clearPaginationContent;

	//for use in the editor
	public void setThisPaginationContent(GameObject[] elements)
	{
		// The null check skips the raise when no listener has subscribed; invoking a null event
		// would throw.
		if(setPaginationContent != null)
		{
			setPaginationContent(elements);
		}
	}

	//for use in the editor
	public void setThisPerPage(int perPage)
	{
		if(setPerPage != null)
		{
			setPerPage(perPage);
		}
	}
	
	//for use in the editor
	public void setThisCurrentPage(int page)
	{
		if(setCurrentPage != null)
		{
			setCurrentPage(page);
		}
	}
	
	//for use in the editor
	public void clearThisPaginationContent()
	{
		if(clearPaginationContent != null)
		{
			clearPaginationContent();
		}
	}

}
