using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// GraphicRaycaster, с проверкой ICanDrag.CanDrag(screenPoint) (когда параметр DoCanDragTest == true)
/// </summary>
public class MyGraphicRaycaster : GraphicRaycaster
{
    [Tooltip("Если true - выполняем проверку прозрачности элементов, иначе стандартное поведение GraphicRaycaster")]
    public bool DoCanDragTest;

    public override void Raycast(PointerEventData eventData, List<RaycastResult> resultAppendList)
    {
        base.Raycast(eventData, resultAppendList);
        if (DoCanDragTest)
        {
            //! Проверяем прозрачность блоков
            for (int i = resultAppendList.Count - 1; i >= 0; i--)
            {
                // Hits without an ICanDrag component are always kept.
                ICanDrag canDragComponent = resultAppendList[i].gameObject.GetComponent<ICanDrag>();
                if (canDragComponent != null)
                {
                    //! Если! блок полностью прозрачен - удаляем из resultAppendList (т.к. по нему не можем перетаскивать)
                    if (!canDragComponent.CanDrag(resultAppendList[i].screenPosition, eventCamera))
                    {
                        // Dropping this hit lets the event go to the next result beneath the
                        // see-through spot.
                        resultAppendList.RemoveAt(i);
                    }
                }
            }
            //! конец Проверяем прозрачность блоков
        }
    }
}
