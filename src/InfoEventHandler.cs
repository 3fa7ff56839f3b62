/*
 * Passes pointer events on as UnityEvents carrying a string id set through SetID. Entering, or
 * clicking without a drag, raises the enter event; leaving raises the exit event.
 */
using UnityEngine;

using LocUI;
using CoreSystem;

using UnityEngine.UI;
using TMPro;
using UnityEngine.EventSystems;
using DataSet;
using EventSystem = CoreSystem.EventSystem;

public class InfoEventHandler : CoreSystem.CoreMonoBehaviour, IPointerClickHandler, IPointerEnterHandler, IPointerExitHandler
{
    /// <summary>
    /// Stays null until SetID is called, and that null is what listeners then receive.
    /// </summary>
    string _id;

    [SerializeField] TargetEvent _OnPointerEnter;
    [SerializeField] TargetEvent _OnPointerExit;

    public void SetID(string i)
    {
        _id = i;
    }
    
    public void OnPointerClick(PointerEventData eventData)
    {
        // A click that ends a drag is skipped; a plain click raises the same enter event rather
        // than one of its own.
        if (eventData.dragging == false)
        {
            _OnPointerEnter.Invoke(_id);
        }
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        _OnPointerEnter.Invoke(_id);
    }
    
    public void OnPointerExit(PointerEventData eventData)
    {
        _OnPointerExit.Invoke(_id);
    }

    void Awake()
    {

    }
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
    }

    [System.Serializable]
    public class TargetEvent : UnityEngine.Events.UnityEvent<string>
    {
    }
}
