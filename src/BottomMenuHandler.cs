using CoreSystem;
using CoreSystem.Expander;
using UnityEngine;

/// <summary>
/// The bottom bar: the four resources and the action points, and the win and turn-end buttons,
/// which WinLock and TurnLock disable.
/// </summary>
public class BottomMenuHandler : CoreMonoBehaviour
{
    [SerializeField, SetComponent("menu/resource{0}", 4)]
    private ValueControl[] _resources;

    // 行動力
    [SerializeField, SetComponent("menu/moved")]
    private ValueControl _moved;

    [SerializeField, SetComponent("menu/Win")]
    private ButtonExpander _win;

    [SerializeField, SetComponent("menu/Turn")]
    private ButtonExpander _turn;

    public bool WinLock;

    public bool TurnLock;

    public void UpdateData()
    {
        for (int i = 0; i < _resources.Length; i++)
        {
            _resources[i].value1 = UserDataSet.Save.forceData.resource[i].now;
        }
        _moved.value1 = UserDataSet.Save.gameData.moved;
        _win.SetInteractable(!WinLock, true);
        _turn.SetInteractable(!TurnLock, true);
    }
}
