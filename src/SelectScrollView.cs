/*
 * Logs the pressed object at the start and end of a drag on this scroll view.
 */
using UnityEngine;
using UnityEngine.EventSystems;
public class SelectScrollView : UIBehaviour, IBeginDragHandler, IEndDragHandler {
    public void OnBeginDrag(PointerEventData eventData)
    {
        Debug.Log(eventData.pointerPress);
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        Debug.Log(eventData.pointerPress);
    }

}
