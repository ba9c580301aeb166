/*
 * Shows a menu item's direct child named Image while the pointer is over the item: entering
 * activates the child and enables its Image, and leaving undoes both in reverse order.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class OnHoverMainMenu : EventTrigger
{
    public override void OnPointerEnter(PointerEventData eventData)
    {
        GameObject child = gameObject.transform.Find("Image").gameObject;
        child.SetActive(true);
        child.GetComponent<Image>().enabled = true;
    }

    public override void OnPointerExit(PointerEventData eventData)
    {
        GameObject child = gameObject.transform.Find("Image").gameObject;
        child.GetComponent<Image>().enabled = false;
        child.SetActive(false);
    }
}
