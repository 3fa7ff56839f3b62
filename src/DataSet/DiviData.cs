/*
 * Holds an id, a level and an item list, serialized through the private fields while each public
 * property normalizes on read: id falls back to DataSetDef.NULL, level is clamped and written
 * back, and items is resized then clamped. Set and the copy constructor read through these
 * properties, so copies carry normalized values.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace DataSet
{
	[DataContract]
	public class DiviData : DataSetBase
	{
		[IgnoreDataMember]
		public string id
		{
			get
			{
				return _id ?? (_id = DataSetDef.NULL);
			}
			set
			{
				_id = value;
			}
		}

		[IgnoreDataMember]
		public int level
		{
			get
			{
				return _level = Math.Min(DataSetDef.MAX_DIVIDATA_LEVEL, Math.Max(DataSetDef.MIN_DIVIDATA_LEVEL, _level));
			}
			set
			{
				_level = value;
			}
		}

		[IgnoreDataMember]
		public List<int> items
		{
			get
			{
				// SetList fixes the length to DIVIDATA_ITEMS, then every entry is clamped, and the
				// result is stored back into _items.
				_items = DataSetDef.SetList(_items, DataSetDef.DIVIDATA_ITEMS, DataSetDef.MIN_DIVIDATA_ITEMS);
				for (int i = 0; i < _items.Count; i++)
				{
					_items[i] = Math.Min(DataSetDef.MAX_DIVIDATA_ITEMS, Math.Max(DataSetDef.MIN_DIVIDATA_ITEMS, _items[i]));
				}
				return _items;
			}
			set
			{
				_items = value;
			}
		}

		[DataMember]
		private string _id;

		[DataMember]
		private int _level;

		[DataMember]
		private List<int> _items;

		public DiviData()
		{
			_id = DataSetDef.NULL;
			_level = DataSetDef.MIN_DIVIDATA_LEVEL;
			_items = DataSetDef.SetInitialize(DataSetDef.DIVIDATA_ITEMS, DataSetDef.MIN_DIVIDATA_ITEMS);
		}

		public DiviData(DiviData dat)
		{
			Set(dat);
		}

		public void Set(DiviData dat)
		{
			_id = dat.id;
			_level = dat.level;
			_items = DataSetDef.ListCopy(dat.items);
		}
	}
}
