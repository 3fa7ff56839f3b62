/*
 * Manages the player's equipment items in the save data: attaching items to unit slots and
 * detaching them, buying, selling and consuming stock, and choosing items for automatic equipping.
 * Each ItemData keeps owned stock in max and the number currently attached in equips, so max -
 * equips is the stock free to sell, use or equip, and limit - max is the room left to buy.
 * SetEquipItem removes the slot's old item before storing the new one, and RemoveEquipItem finds
 * the old item again by its index, which keeps equips in step. Division-wide and unit-wide
 * commands loop over the save's lists and call the per-slot methods. Quantity-based actions read
 * the multiplier that parIndex selects from parVal.
 */
using System.Collections.Generic;
using System.Linq;
using DataSet;
using CoreSystem;
using UnityEngine;

namespace FunctionSets
{
	public class EquipFunction : FunctionSetBase
	{
		public EquipFunction()
		{
		}

		/// <summary>
		/// Marks a closed item as open when the item named by its openItem is already open. The
		/// first pass builds an id lookup, so two items sharing a non-empty id make Add throw, and
		/// an openItem that names no id throws on lookup. Only one pass is made, so an item whose
		/// prerequisite opens later in the same pass stays closed until the next call.
		/// </summary>
		[System.Obsolete]
		public void OnOpenCheck()
		{
			Dictionary<string, ItemData> dictionary = new Dictionary<string, ItemData>();
			for (int i = 0; i < UserDataSet.Save.itemData.Count; i++)
			{
				ItemData itemData = UserDataSet.Save.itemData[i];
				if (!itemData.id.IsEmpty())
				{
					dictionary.Add(itemData.id, itemData);
				}
			}
			for (int j = 0; j < UserDataSet.Save.itemData.Count; j++)
			{
				ItemData itemData = UserDataSet.Save.itemData[j];
				if (!itemData.open)
				{
					if (!itemData.openItem.IsEmpty())
					{
						if (dictionary[itemData.openItem].open)
						{
							itemData.open = true;
						}
					}
				}
			}
		}

		/// <summary>
		/// Equips im into slot equipIndex only when the slot's required equip id equals
		/// im.equipType.id, and otherwise changes nothing. The slot's current item is removed first
		/// so that its equips count drops. A fresh EquipData built from im.dataset is then stored,
		/// slot skills and status are refreshed, and im.equips rises by one unless e is true.
		/// </summary>
		public void SetEquipItem(global::DataSet.UnitData ud, int equipIndex, ItemData im, bool e = false)
		{
			if (ud.unitDatas.equipID[equipIndex] == im.equipType.id)
			{
				this.RemoveEquipItem(ud, equipIndex);
				global::DataSet.EquipData equipData = new global::DataSet.EquipData();
				equipData.Set(im.dataset);
				ud.equips[equipIndex] = equipData;
				ud.SetSkillEquip(equipIndex, equipData);
				ud.GetStatusRefresh(ud.dominion);
				if (!e)
				{
					im.equips++;
				}
				CDebug.Logx(CDEnum.DATASET, "SetEquipItem({0},{1})", new object[]
				{
					equipIndex,
					ud.equips[equipIndex].index
				});
			}
		}

		/// <summary>
		/// Acts only on a slot whose item index is not -1; an empty slot has index -1. The matching
		/// item must exist in UserDataSet.Save.itemData, because the result of Find is used
		/// directly. The slot is replaced by a new EquipData that keeps the slot's required
		/// equipID, and status is then refreshed.
		/// </summary>
		public void RemoveEquipItem(global::DataSet.UnitData ud, int equipIndex)
		{
			global::DataSet.DivisionData division = ud.DIVISION;
			if (ud.equips[equipIndex].index != -1)
			{
				UserDataSet.Save.itemData.Find((ItemData a) => a.index == ud.equips[equipIndex].index).equips--;
				ud.DelSkillEquip(equipIndex);
				ud.equips[equipIndex] = new global::DataSet.EquipData();
				ud.equips[equipIndex].equipID = ud.unitDatas.equipID[equipIndex];
				ud.GetStatusRefresh(ud.dominion);
				CDebug.Logx(CDEnum.DATASET, "OnEjectEquip({0},{1})", new object[]
				{
					equipIndex,
					ud.equips[equipIndex].index
				});
			}
		}

		/// <summary>
		/// Always counts the new attachment, because e is passed as false.
		/// </summary>
		public void OnDropEquip(int n, global::DataSet.UnitData ud, ItemData im)
		{
			this.SetEquipItem(ud, n, im, false);
		}

		public void OnEjectEquip(int n, global::DataSet.UnitData ud)
		{
			this.RemoveEquipItem(ud, n);
		}

		/// <summary>
		/// Acts only on an enabled leader division, and OnSetDivisionEquip repeats the same test.
		/// </summary>
		public void OnDivisionSetEquip(global::DataSet.DivisionData dd)
		{
			Debug.Log("OnDivisionSetEquip");
			if (dd.IsLeader && dd.enable)
			{
				this.OnSetDivisionEquip(dd);
			}
		}

		public void OnDivisionEjectEquip(global::DataSet.DivisionData dd)
		{
			Debug.Log("OnDivisionEjectEquip");
			if (dd.IsLeader && dd.enable)
			{
				this.OnRejectDivisionEquip(dd);
			}
		}

		public void OnDivisionAllSetEquip()
		{
			Debug.Log("OnDivisionAllSetEquip");
			this.OnSetDivisionEquipAll();
		}

		public void OnDivisionAllEjectEquip()
		{
			Debug.Log("OnDivisionAllEjectEquip");
			this.OnRejectDivisionEquipAll();
		}

		/// <summary>
		/// Ejects equipment from each released unit that has no division.
		/// </summary>
		public void OnXDivisionAllEjectEquip()
		{
			Debug.Log("OnXDivisionAllEjectEquip");
			this.OnRejectUnitEquipAll(true, true);
		}

		/// <summary>
		/// Ejects equipment from each released unit whose division is absent or enabled.
		/// </summary>
		public void OnUnitAllEjectEquip()
		{
			this.OnRejectUnitEquipAll(true, false);
		}

		/// <summary>
		/// Holds candidate advantage values in search order, five per row. GetEquipRare2 reads the
		/// row starting at job * 5, so across these seven rows job must be between 0 and 6.
		/// </summary>
		private readonly int[] lookupEquiptable = new int[]
		{
			4, 3, 2, 1, 0,
			4, 3, 2, 1, 0,
			4, 3, 1, 0, 2,
			1, 0, 2, 3, 4,
			2, 3, 4, 0, 1,
			4, 3, 2, 1, 0,
			0, 1, 2, 3, 4
		};
		/// <summary>
		/// Buys the chosen multiplier of im, clamped to the room left under limit. Example: with
		/// multiplier 10, limit 12 and max 5, 7 are bought, which takes 7 * price from resource 商業
		/// (or 工業 when equipType.id is 17). When material is set, it also takes 7 * cost from the
		/// material item's max. No funds test happens here; CostCheck and MaterialCheck test those
		/// amounts separately.
		/// </summary>
		public void OnEquipBay(ItemData im)
		{
			int num = this.parVal[this.parIndex];
			int num2 = im.limit - im.max;
			if (num2 > 0)
			{
				num = ((num <= num2) ? num : num2);
				int price = num * im.price;
				im.max += num;
				int res = (im.equipType.id != 17) ? DataSetDef.ENUM_BASEINFO_CATEGORY.商業 : DataSetDef.ENUM_BASEINFO_CATEGORY.工業;
				this._user.forceData.resource[res].now -= price;
				if (!im.material.IsEmpty())
				{
					this._user.itemData.Find((ItemData a) => a.id == im.material).max -= im.cost * num;
				}
			}
		}

		/// <summary>
		/// Sells up to the multiplier, counting only unattached stock (max - equips). Each unit
		/// sold adds saleprice to the same resource that buying charges.
		/// </summary>
		public void OnEquipSale(ItemData im)
		{
			int num = this.parVal[this.parIndex];
			int num2 = im.max - im.equips;
			if (num2 > 0)
			{
				num = ((num <= num2) ? num : num2);
				im.max -= num;
				int res = (im.equipType.id != 17) ? DataSetDef.ENUM_BASEINFO_CATEGORY.商業 : DataSetDef.ENUM_BASEINFO_CATEGORY.工業;
				this._user.forceData.resource[res].now += num * im.saleprice;
			}
		}

		/// <summary>
		/// Removes stock the same way a sale does, then applies the item's effect for the clamped
		/// count.
		/// </summary>
		public void OnEquipUse(ItemData im)
		{
			int num = this.parVal[this.parIndex];
			int num2 = im.max - im.equips;
			if (num2 > 0)
			{
				num = ((num <= num2) ? num : num2);
				im.max -= num;
				this.EquipUseFunction(num, im);
			}
		}

		/// <summary>
		/// Applies a consumable's effect by id, scaled by n, then queues an info cut-in with the
		/// formatted message. Example: n = 4 on E16-04 adds 100000 to resource 0. E16-14 lowers
		/// loyalty by 10 * n, but its message is given the positive amount. An id with no matching
		/// case changes nothing and queues no message.
		/// </summary>
		public void EquipUseFunction(int n, ItemData im)
		{
			string mes = "";
			switch (im.id)
			{
			case "E16-01":
				UserDataSet.Save.forceData.resource[0].now += 5000 * n;
				mes = string.Format(CoreSystem.TextResource.Get("scene_equip", "usemes001", false), 5000 * n);
				InformationCutinControl.QueueInfoNow(0, mes + ",2,itemresource@E16:E16-01,effectaudio/ads01_comedy-sound_07", "cut2");
				break;
			case "E16-02":
				UserDataSet.Save.forceData.resource[1].now += 5000 * n;
				mes = string.Format(CoreSystem.TextResource.Get("scene_equip", "usemes002", false), 5000 * n);
				InformationCutinControl.QueueInfoNow(0, mes + ",2,itemresource@E16:E16-02,effectaudio/ads01_comedy-sound_07", "cut2");
				break;
			case "E16-03":
				UserDataSet.Save.forceData.resource[2].now += 5000 * n;
				mes = string.Format(CoreSystem.TextResource.Get("scene_equip", "usemes003", false), 5000 * n);
				InformationCutinControl.QueueInfoNow(0, mes + ",2,itemresource@E16:E16-03,effectaudio/ads01_comedy-sound_07", "cut2");
				break;
			case "E16-04":
				UserDataSet.Save.forceData.resource[0].now += 25000 * n;
				mes = string.Format(CoreSystem.TextResource.Get("scene_equip", "usemes001", false), 25000 * n);
				InformationCutinControl.QueueInfoNow(0, mes + ",2,itemresource@E16:E16-04,effectaudio/ads01_comedy-sound_07", "cut2");
				break;
			case "E16-05":
				UserDataSet.Save.forceData.resource[1].now += 25000 * n;
				mes = string.Format(CoreSystem.TextResource.Get("scene_equip", "usemes002", false), 25000 * n);
				InformationCutinControl.QueueInfoNow(0, mes + ",2,itemresource@E16:E16-05,effectaudio/ads01_comedy-sound_07", "cut2");
				break;
			case "E16-06":
				UserDataSet.Save.forceData.resource[2].now += 25000 * n;
				mes = string.Format(CoreSystem.TextResource.Get("scene_equip", "usemes003", false), 25000 * n);
				InformationCutinControl.QueueInfoNow(0, mes + ",2,itemresource@E16:E16-06,effectaudio/ads01_comedy-sound_07", "cut2");
				break;
			case "E16-07":
				UserDataSet.Save.forceData.resource[0].now += 50000 * n;
				mes = string.Format(CoreSystem.TextResource.Get("scene_equip", "usemes001", false), 50000 * n);
				InformationCutinControl.QueueInfoNow(0, mes + ",2,itemresource@E16:E16-07,effectaudio/ads01_comedy-sound_07", "cut2");
				break;
			case "E16-08":
				UserDataSet.Save.forceData.resource[1].now += 50000 * n;
				mes = string.Format(CoreSystem.TextResource.Get("scene_equip", "usemes002", false), 50000 * n);
				InformationCutinControl.QueueInfoNow(0, mes + ",2,itemresource@E16:E16-08,effectaudio/ads01_comedy-sound_07", "cut2");
				break;
			case "E16-09":
				UserDataSet.Save.forceData.resource[2].now += 50000 * n;
				mes = string.Format(CoreSystem.TextResource.Get("scene_equip", "usemes003", false), 50000 * n);
				InformationCutinControl.QueueInfoNow(0, mes + ",2,itemresource@E16:E16-09,effectaudio/ads01_comedy-sound_07", "cut2");
				break;
			case "E16-10":
				this.AddHp(100 * n);
				mes = string.Format(CoreSystem.TextResource.Get("scene_equip", "usemes004", false), 100 * n);
				InformationCutinControl.QueueInfoNow(0, mes + ",2,itemresource@E16:E16-10,effectaudio/ads01_comedy-sound_07", "cut2");
				break;
			case "E16-11":
				this.AddExperience(1000 * n);
				mes = string.Format(CoreSystem.TextResource.Get("scene_equip", "usemes005", false), 1000 * n);
				InformationCutinControl.QueueInfoNow(0, mes + ",2,itemresource@E16:E16-11,effectaudio/ads01_comedy-sound_07", "cut2");
				break;
			case "E16-12":
				this.AddHp(400 * n);
				mes = string.Format(CoreSystem.TextResource.Get("scene_equip", "usemes006", false), 400 * n);
				InformationCutinControl.QueueInfoNow(0, mes + ",2,itemresource@E16:E16-12,effectaudio/ads01_comedy-sound_07", "cut2");
				break;
			case "E16-13":
				this.AddHp(1200 * n);
				mes = string.Format(CoreSystem.TextResource.Get("scene_equip", "usemes006", false), 1200 * n);
				InformationCutinControl.QueueInfoNow(0, mes + ",2,itemresource@E16:E16-13,effectaudio/ads01_comedy-sound_07", "cut2");
				break;
			case "E16-14":
				this.AddLoyalty(-10 * n);
				mes = string.Format(CoreSystem.TextResource.Get("scene_equip", "usemes008", false), 10 * n);
				InformationCutinControl.QueueInfoNow(0, mes + ",2,itemresource@E16:E16-14,effectaudio/ads01_comedy-sound_07", "cut2");
				break;
			case "E16-15":
				this.AddLoyalty(10 * n);
				mes = string.Format(CoreSystem.TextResource.Get("scene_equip", "usemes009", false), 10 * n);
				InformationCutinControl.QueueInfoNow(0, mes + ",2,itemresource@E16:E16-15,effectaudio/ads01_comedy-sound_07", "cut2");
				break;
			case "E16-16":
				this.AddHp(4800 * n);
				mes = string.Format(CoreSystem.TextResource.Get("scene_equip", "usemes010", false), 4800 * n);
				InformationCutinControl.QueueInfoNow(0, mes + ",2,itemresource@E16:E16-16,effectaudio/ads01_comedy-sound_07", "cut2");
				break;
			case "E16-17":
				// E16-17 and E16-18 add stock to item E17-01, which must be present in the save
				// list.
				UserDataSet.Save.itemData.Find((ItemData a) => a.id == "E17-01").max += n;
				mes = string.Format(CoreSystem.TextResource.Get("scene_equip", "usemes011", false), n);
				InformationCutinControl.QueueInfoNow(0, mes + ",2,itemresource@E17:E17-01,effectaudio/ads01_comedy-sound_07", "cut2");
				break;
			case "E16-18":
				UserDataSet.Save.itemData.Find((ItemData a) => a.id == "E17-01").max += 4 * n;
				mes = string.Format(CoreSystem.TextResource.Get("scene_equip", "usemes011", false), 4 * n);
				InformationCutinControl.QueueInfoNow(0, mes + ",2,itemresource@E17:E17-01,effectaudio/ads01_comedy-sound_07", "cut2");
				break;
			}
		}

		/// <summary>
		/// Adds val to hp.now of each occupied unit slot, but only in player divisions whose
		/// CheckUnit() is not zero. No cap is applied here.
		/// </summary>
		public void AddHp(int val)
		{
			for (int i = 0; i < UserDataSet.Save.divisions.player.Count; i++)
			{
				if (UserDataSet.Save.divisions.player[i].CheckUnit() != 0)
				{
					for (int j = 0; j < UserDataSet.Save.divisions.player[i].unit.Count; j++)
					{
						if (UserDataSet.Save.divisions.player[i].CheckUnit(j))
						{
							UserDataSet.Save.divisions.player[i].unit[j].hp.now += val;
						}
					}
				}
			}
		}

		/// <summary>
		/// Uses the same traversal as AddHp, and ForcedReject runs after each unit's loyalty
		/// change.
		/// </summary>
		public void AddLoyalty(int val)
		{
			for (int i = 0; i < UserDataSet.Save.divisions.player.Count; i++)
			{
				if (UserDataSet.Save.divisions.player[i].CheckUnit() != 0)
				{
					for (int j = 0; j < UserDataSet.Save.divisions.player[i].unit.Count; j++)
					{
						if (UserDataSet.Save.divisions.player[i].CheckUnit(j))
						{
							UserDataSet.Save.divisions.player[i].unit[j].loyalty += val;
							UserDataSet.Save.divisions.player[i].unit[j].ForcedReject();
						}
					}
				}
			}
		}

		/// <summary>
		/// Adds experience to every player unit with release == 1, whether or not that unit is in a
		/// division.
		/// </summary>
		public void AddExperience(int val)
		{
			for (int i = 0; i < UserDataSet.Save.unitData.player.Count; i++)
			{
				if (UserDataSet.Save.unitData.player[i].release == 1)
				{
					UserDataSet.Save.unitData.player[i].levelData.exp += val;
				}
			}
		}

		/// <summary>
		/// Returns true when the clamped buy amount costs nothing, for example when max already
		/// equals limit or when price is 0.
		/// </summary>
		public bool PriceCheck(ItemData im)
		{
			int num = this.parVal[this.parIndex];
			int num2 = im.limit - im.max;
			num = ((num <= num2) ? num : num2);
			int result = num * im.price;
			return result == 0;
		}

		/// <summary>
		/// Returns true when the chosen resource holds less than the clamped buy price.
		/// </summary>
		public bool CostCheck(ItemData im)
		{
			int num = this.parVal[this.parIndex];
			int num2 = im.limit - im.max;
			num = ((num <= num2) ? num : num2);
			int price = num * im.price;
			int res = (im.equipType.id != 17) ? DataSetDef.ENUM_BASEINFO_CATEGORY.商業 : DataSetDef.ENUM_BASEINFO_CATEGORY.工業;
			return this._user.forceData.resource[res].now < price;
		}

		/// <summary>
		/// Returns true when the material item's stock is below cost times the clamped amount, and
		/// false when no material is set.
		/// </summary>
		public bool MaterialCheck(ItemData im)
		{
			if (!im.material.IsEmpty())
			{
				int num = this.parVal[this.parIndex];
				int num2 = im.limit - im.max;
				num = ((num <= num2) ? num : num2);
				return this._user.itemData.Find((ItemData a) => a.id == im.material).max < im.cost * num;
			}
			return false;
		}

		public bool MaxCheck(ItemData im)
		{
			return im.limit == im.max;
		}

		/// <summary>
		/// Returns true when no stock is free of attachments.
		/// </summary>
		public bool SaleCheck(ItemData im)
		{
			return im.max - im.equips == 0;
		}

		/// <summary>
		/// Returns the localized text for the first check that fails, in the order price, limit,
		/// funds, material, or an empty string when buying may go ahead. When max equals limit the
		/// clamped amount is 0, so PriceCheck already matches and error001 is returned.
		/// </summary>
		public string ErrorCheckBuy(ItemData im)
		{
			string text = "";
			if (this.PriceCheck(im))
			{
				text = "error001";
			}
			else if (this.MaxCheck(im))
			{
				text = "error002";
			}
			else if (this.CostCheck(im))
			{
				text = "error003";
			}
			else if (this.MaterialCheck(im))
			{
				text = "error004";
			}
			if (!string.IsNullOrEmpty(text))
			{
				return CoreSystem.TextResource.Get("scene_equip", text, false);
			}
			return "";
		}

		/// <summary>
		/// Blocks a sale when the item's dataset forbids selling or when all stock is attached, and
		/// returns an empty string otherwise.
		/// </summary>
		public string ErrorCheckSale(ItemData im)
		{
			string text = "";
			if (!im.dataset.sale)
			{
				text = "error005";
			}
			else if (this.SaleCheck(im))
			{
				text = "error006";
			}
			if (!string.IsNullOrEmpty(text))
			{
				text = CoreSystem.TextResource.Get("scene_equip", text, false);
			}
			return text;
		}

		/// <summary>
		/// Blocks use only when no unattached stock remains.
		/// </summary>
		public string ErrorCheckUse(ItemData im)
		{
			string text = "";
			if (this.SaleCheck(im))
			{
				text = "error007";
			}
			if (!string.IsNullOrEmpty(text))
			{
				return CoreSystem.TextResource.Get("scene_equip", text, false);
			}
			return "";
		}

		/// <summary>
		/// Returns the item with the highest rare that fits slot n's equip id and has free stock,
		/// or null when there is none. OrderByDescending is stable, so items with equal rare keep
		/// their save-list order.
		/// </summary>
		public ItemData GetEquipRare(global::DataSet.UnitData ud, int n)
		{
			List<ItemData> list = this._user.itemData.FindAll((ItemData a) => a.equipType.id == ud.unitDatas.equipID[n] && a.max - a.equips > 0);
			list = (from a in list
			orderby a.rare descending
			select a).ToList<ItemData>();
			if (list.Count > 0)
			{
				return list[0];
			}
			return null;
		}

		/// <summary>
		/// Works like the overload above, but only considers items whose advantage is at least z.
		/// </summary>
		public ItemData GetEquipRare(global::DataSet.UnitData ud, int n, int z)
		{
			List<ItemData> list = this._user.itemData.FindAll((ItemData a) => a.equipType.id == ud.unitDatas.equipID[n] && a.max - a.equips > 0 && a.dataset.advantage >= z);
			list = (from a in list
			orderby a.rare descending
			select a).ToList<ItemData>();
			if (list.Count > 0)
			{
				return list[0];
			}
			return null;
		}

		/// <summary>
		/// Tries the five advantage values from the job's table row in order. The first value that
		/// has any free matching item wins, and among those items the one with the highest rare is
		/// returned. Example: job 2 reads indexes 10 to 14, so advantage 4 is tried first, then 3,
		/// 1, 0 and 2.
		/// </summary>
		public ItemData GetEquipRare2(global::DataSet.UnitData ud, int n)
		{
			for (int i = 0; i < 5; i++)
			{
				int lut = lookupEquiptable[ud.job * 5 + i];
				List<ItemData> list = this._user.itemData.FindAll((ItemData a) => a.equipType.id == ud.unitDatas.equipID[n] && a.max - a.equips > 0 && a.dataset.advantage == lut);
				if (list.Count > 0)
				{
					list = (from a in list
					orderby a.rare descending
					select a).ToList<ItemData>();
					CDebug.Logx(CDEnum.DATASET, "GetEquipRare2 lut={0} {1}={2}", new object[] { lut, list[0].name, list[0].dataset.advantage });
					return list[0];
				}
			}
			return null;
		}

		/// <summary>
		/// Fills only slots whose current equip has an empty name, through the unit's own
		/// SetEquipItem.
		/// </summary>
		public void OnSetUnitEquipExec(global::DataSet.UnitData ud)
		{
			for (int i = 0; i < DataSetDef.UNITDATA_EQUIPS; i++)
			{
				ItemData equipRare = this.GetEquipRare2(ud, i);
				if (equipRare != null && string.IsNullOrEmpty(ud.equips[i].name))
				{
					ud.SetEquipItem(i, equipRare, false);
				}
			}
		}

		/// <summary>
		/// Auto-equips each occupied unit of an enabled leader division and fills only empty slots
		/// (index -1). Each SetEquipItem raises equips, so every later search sees less free stock.
		/// </summary>
		public void OnSetDivisionEquip(global::DataSet.DivisionData dd)
		{
			if (dd.IsLeader && dd.enable)
			{
				List<global::DataSet.UnitData> unit = dd.unit;
				for (int i = 0; i < unit.Count; i++)
				{
					if (dd.CheckUnit(i))
					{
						for (int j = 0; j < DataSetDef.UNITDATA_EQUIPS; j++)
						{
							ItemData equipRare = this.GetEquipRare2(dd.unit[i], j);
							if (equipRare != null && unit[i].equips[j].index == -1)
							{
								this.SetEquipItem(unit[i], j, equipRare, false);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Runs auto-equip on every player division; the leader and enable test happens inside
		/// OnSetDivisionEquip.
		/// </summary>
		public void OnSetDivisionEquipAll()
		{
			for (int i = 0; i < this._user.divisions.player.Count; i++)
			{
				this.OnSetDivisionEquip(this._user.divisions.player[i]);
			}
		}

		/// <summary>
		/// Tries every slot in turn; RemoveEquipItem skips the empty ones.
		/// </summary>
		public void OnRejectUnitEquip(global::DataSet.UnitData ud)
		{
			for (int i = 0; i < DataSetDef.UNITDATA_EQUIPS; i++)
			{
				this.RemoveEquipItem(ud, i);
			}
		}

		public void OnRejectDivisionEquip(global::DataSet.DivisionData dd)
		{
			if (dd.IsLeader && dd.enable)
			{
				List<global::DataSet.UnitData> unit = dd.unit;
				for (int i = 0; i < unit.Count; i++)
				{
					if (dd.CheckUnit(i))
					{
						this.OnRejectUnitEquip(unit[i]);
					}
				}
			}
		}

		public void OnRejectDivisionEquipAll()
		{
			for (int i = 0; i < this._user.divisions.player.Count; i++)
			{
				this.OnRejectDivisionEquip(this._user.divisions.player[i]);
			}
		}

		/// <summary>
		/// With checkRelease false, every player unit is stripped. With checkRelease true, only
		/// units with release == 1 whose division is null or enabled are stripped. checkNonDivision
		/// further limits this to units that have no division.
		/// </summary>
		public void OnRejectUnitEquipAll(bool checkRelease = true, bool checkNonDivision = false)
		{
			for (int i = 0; i < this._user.unitData.player.Count; i++)
			{
				global::DataSet.UnitData unitData = this._user.unitData.player[i];
				global::DataSet.DivisionData division = unitData.DIVISION;
				if (!checkRelease || (unitData.release == 1 && (division == null || division.enable)))
				{
					if (!checkNonDivision || (checkNonDivision && division == null))
					{
						this.OnRejectUnitEquip(unitData);
					}
				}
			}
		}

		public void OnSetEquipUnitEquipExec(global::DataSet.UnitData ud, int equipIndex, ItemDataSet ids)
		{
			ud.SetEquip(equipIndex, ids);
		}

		/// <summary>
		/// Selects the quantity multiplier from parVal for buying, selling, using and the checks,
		/// so it must stay between 0 and 2.
		/// </summary>
		public int parIndex;

		public int[] parVal = new int[]
		{
			1,
			4,
			10
		};

		/// <summary>
		/// Labels for parVal, matched by position.
		/// </summary>
		public string[] parStr = new string[]
		{
			"x1",
			"x4",
			"x10"
		};
	}
}
