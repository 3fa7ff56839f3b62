/*
 * Draws one cell of the equipment list from an ItemData: its icon, its free count, and whether it
 * can be dragged. SetData(null) hides the panel and turns off drag, and selection is passed on to
 * the parent EquipListHandler.
 */
using UnityEngine;
using UnityEngine.UI;
using CoreSystem;
using UnityEngine.EventSystems;
using CoreSystem.Expander;
using FunctionSets;
using DataSet;

namespace EquipScene
{
	public class EquipListBlockHandler : CoreMonoBehaviour
	{
		[SerializeField]
		private EquipListHandler _parent;

        [SerializeField]
		[SetComponent("panel")]
		private GameObject _panel;

        [SerializeField]
		[SetComponent("panel/item")]
		private Image _item;

        [SerializeField]
		[SetComponent("panel/count")]
		private ValueControl _count;

        [SerializeField]
		[SetComponent("Button")]
		private ButtonExpander _Button;

        [SerializeField]
		[SetComponent("Button")]
		private ExpanderData _expanderData;

        [SerializeField]
        [SetComponent("this")]
        private DrugExpander _DrugExpander;

        public ItemData _data;

        [SerializeField]
        private bool _medalMode;

		// Use this for initialization
		void Start ()
		{
		}

		// Update is called once per frame
		void Update ()
		{
		}

		public void SetData(ItemData obj)
		{
			if(obj != null)
			{
				// The expander data is what click and drag receivers read, so it has to hold the
				// same item as _data.
				_expanderData.Set(obj);
				_data = obj;

				if (!_data.id.IsEmpty())
				{
					string itemSprite;

					{
						string itemIdHead = _data.id.Split('-')[0];
						itemSprite = "itemresource@{0}:{1}".Params(itemIdHead,_data.id);
					}

					AssetLoad.UpdateImage(_item,itemSprite);
				}

				_item.color = Color.white;
				// Shows the free stock, so max 5 with 2 equipped shows 3.
				_count.value1 = _data.max - _data.equips;
				
				 if(_medalMode)
				 {
					EmployFunction emp = FunctionSets.FunctionSet.Instance.employ;
					// In medal mode the item is greyed out unless an employ unit is selected and
					// GetEmployGrowth returns true for this item.
					bool isM = emp.employData.selectUnit != null ? FunctionSets.FunctionSet.Instance.employ.GetEmployGrowth(emp.employData.selectUnit,obj) : false;
					_item.color = isM ? Color.white : Color.gray;
				 }
				
				if(_DrugExpander != null)
				{
					// Only equip type ids below 14 can be dragged onto slots.
					_DrugExpander.enableDrag = _data.equipType.id < 14 ? true : false;
				}
				
				_panel.SetActive(true);

			}else{
				_expanderData.Set(null);
				_data = null;
				_panel.SetActive(false);

				if(_DrugExpander != null)
				{
					_DrugExpander.enableDrag = false;
				}
			}
		}

		public void OnSelect(ButtonEventData e)
		{
			_parent.OnSelect(e);
		}

		public void OnDoubleClick(ButtonEventData e)
		{
		}
	}
}
