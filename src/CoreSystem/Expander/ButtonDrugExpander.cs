using CoreSystem.VuforiaFit;
using UnityEngine;

namespace CoreSystem.Expander
{
	/// <summary区間>
	/// ボタンをドラッグ制御
	/// </summary区間
	[AddComponentMenu("Core/Expander/DrugDrop/ButtonDrugExpander")]
	[RequireComponent(typeof(ButtonExpander))]
	[RequireComponent(typeof(CanvasGroup))]
	[DisallowMultipleComponent]
	public class ButtonDrugExpander : DrugExpanderBase<ButtonExpander, UnityEngine.UI.Button>
	{
	}
}
