using UnityEngine;

using CoreSystem.Expander;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/// <summary>
/// Exposes add and subtract page events for the inspector; scroll input is received but not acted
/// on.
/// </summary>
public class ListPageHandler : CoreSystem.CoreMonoBehaviour, IScrollHandler
{
    [SerializeField] ExpanderButtonEvent _OnAdd;
    [SerializeField] ExpanderButtonEvent _OnSub;
    
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void OnScroll(PointerEventData e)
    {
    }

}
