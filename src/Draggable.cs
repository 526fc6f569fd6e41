using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Drag side of the level's drag-and-drop, Droppable being the drop side: the object follows the
/// pointer and goes back to where it started when let go. Zmeura and BolBlender can't be dragged
/// until their step sets DragZmeuraBool or DragBolBlender.
/// </summary>
public class Draggable : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
{
    public bool DragZmeuraBool;
    public bool DragBolBlender;
    private Vector3 startPosition;

    public void OnBeginDrag(PointerEventData eventData)
    {
        if ((name == "Zmeura" && !DragZmeuraBool) || (name == "BolBlender" && !DragBolBlender))
        {
            // A refused drag is cancelled, so no drop zone sees it.
            eventData.pointerDrag = null;
            return;
        }
        startPosition = transform.position;
    }

    public void OnDrag(PointerEventData eventData)
    {
        transform.position = eventData.position;
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        transform.position = startPosition;
    }
}
