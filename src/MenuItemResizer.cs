/*
 * Keeps this UI element square, each side equal to its parent's sizeDelta height, during the
 * layout system's vertical pass. When the size changes, the next Update asks the parent's layout
 * to rebuild. It also runs in edit mode.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

[ExecuteInEditMode]
public class MenuItemResizer : UIBehaviour, ILayoutSelfController
{
	private RectTransform parentRT = null;
	private RectTransform rt = null;
	
	public bool setDirty = false;
	
	private void CheckRT()
	{
		if(!rt)
			rt = GetComponent<RectTransform>();
	
		if (!parentRT)
			parentRT = rt.parent.GetComponent<RectTransform>();
	}
	
	//ILayoutSelfController
	public void SetLayoutVertical()
	{	
		ResizeMenuItem();
	}
	
	public void SetLayoutHorizontal()
	{
	}
	
	
	private void ResizeMenuItem()
	{
		CheckRT();
		
		// Writes only when the size differs, so a pass that finds the size already right leaves
		// setDirty false.
		if (rt.sizeDelta != new Vector2(parentRT.sizeDelta.y, parentRT.sizeDelta.y))
    	{
			rt.sizeDelta = new Vector2(parentRT.sizeDelta.y, parentRT.sizeDelta.y);
    	    setDirty = true;
    	}
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(setDirty)
		{
			setDirty = false;
			SetDirty();
		}
	}
	
	protected void SetDirty()
	{
		if (!IsActive())
			return;
		UnityEngine.UI.LayoutRebuilder.MarkLayoutForRebuild(parentRT);
	}
}
