/*
 * Toggles the favorite flag of the DivUnitData unit held in the expander data on each click and
 * shows or hides a check object to match.
 */
using UnityEngine;
using CoreSystem.Expander;
using DataSet;
using FunctionSets;

using CoreSystem;

using LocUI;

using UnityEngine.UI;
using UnityEngine.EventSystems;

public class FavSetHandler : CoreSystem.CoreMonoBehaviour, IPointerClickHandler
{
    [SerializeField] GameObject _Check;

    [SerializeField]
    protected ExpanderData _ExpanderData = null;
    public object ExData { get { return _ExpanderData.Data; } }

    public void UpdateData()
    {
        var data = _ExpanderData.Get<DivUnitData>();
        _Check.SetActive(data.unit.favorite);
    }

    public void OnPointerClick(PointerEventData ev)
    {
        var data = _ExpanderData.Get<DivUnitData>();
        // The flag is flipped first, so UpdateData re-reads the new value and the check mark
        // follows it.
        data.unit.favorite = !data.unit.favorite;
        UpdateData();
    }
}
