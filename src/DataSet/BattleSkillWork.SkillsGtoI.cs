using System.Collections.Generic;
using System;
using System.Runtime.Serialization;

namespace DataSet
{
	public partial class BattleSkillWork : DataSetBase
	{
		/// <summary>
		/// The attribute keeps this computed view out of data-contract serialization.
		/// </summary>
		[IgnoreDataMember]
		public List<int> CalcG003
		{
			get
			{
				// SetList's result replaces the backing field before any indexing. Indexes 0 and 1
				// below assume it holds at least two entries; with fewer, the List indexer throws
				// ArgumentOutOfRangeException.
				_CalcG003 =DataSetDef.SetList(_CalcG003, 2);
				// Clamps to the range from MIN_BATTLESKILLWORK_G to MAX_BATTLESKILLWORK_G.
				// Math.Max raises a value below the minimum, then Math.Min lowers a value above
				// the maximum. The result is written back into the stored list, so even a read
				// changes state.
				_CalcG003[0] =Math.Min(DataSetDef.MAX_BATTLESKILLWORK_G  ,Math.Max(DataSetDef.MIN_BATTLESKILLWORK_G  ,_CalcG003[0]));
				_CalcG003[1] =Math.Min(DataSetDef.MAX_BATTLESKILLWORK_G  ,Math.Max(DataSetDef.MIN_BATTLESKILLWORK_G  ,_CalcG003[1]));
				return _CalcG003;
			}
			// No bounds check on assignment: an out-of-range entry stays in the field until the
			// next read of this getter clamps it.
			set
			{_CalcG003=value;}
		}

		[IgnoreDataMember]
		public List<int> CalcG003Unit
		{
			get
			{
				// The Unit variant needs DIVISIONDATASET_DIVS * 2 entries instead of 2, and the
				// list is sized first so that CompListInt sees the full length.
				_CalcG003Unit =DataSetDef.SetList(_CalcG003Unit, DataSetDef.DIVISIONDATASET_DIVS * 2);
				// CompListInt receives a width of 2 and a bounds array ordered as min then max for
				// the first slot, then min then max for the second. Both slots use the G limits,
				// and the bounding is delegated rather than done inline.
				DataSetDef.CompListInt( _CalcG003Unit, 2, new int[]{DataSetDef.MIN_BATTLESKILLWORK_G  ,DataSetDef.MAX_BATTLESKILLWORK_G  ,DataSetDef.MIN_BATTLESKILLWORK_G  ,DataSetDef.MAX_BATTLESKILLWORK_G  ,});
				return _CalcG003Unit;
			}
			set
			{_CalcG003Unit=value;}
		}

		/// <summary>
		/// Same pattern as CalcG003. The full name IgnoreDataMemberAttribute is the same attribute
		/// as [IgnoreDataMember] in C#.
		/// </summary>
		[IgnoreDataMemberAttribute]
		public List<int> CalcG004
		{
			get
			{
				_CalcG004 =DataSetDef.SetList(_CalcG004, 2);
				// Index 0 and index 1 are clamped independently and are never compared with each
				// other, so index 0 may end up larger than index 1.
				_CalcG004[0] =Math.Min(DataSetDef.MAX_BATTLESKILLWORK_G  ,Math.Max(DataSetDef.MIN_BATTLESKILLWORK_G  ,_CalcG004[0]));
				_CalcG004[1] =Math.Min(DataSetDef.MAX_BATTLESKILLWORK_G  ,Math.Max(DataSetDef.MIN_BATTLESKILLWORK_G  ,_CalcG004[1]));
				return _CalcG004;
			}
			set
			{_CalcG004=value;}
		}

		[IgnoreDataMemberAttribute]
		public List<int> CalcG004Unit
		{
			get
			{
				// Sized and bounded like CalcG003Unit, but it works on its own backing field,
				// _CalcG004Unit.
				_CalcG004Unit =DataSetDef.SetList(_CalcG004Unit, DataSetDef.DIVISIONDATASET_DIVS * 2);
				DataSetDef.CompListInt( _CalcG004Unit, 2, new int[]{DataSetDef.MIN_BATTLESKILLWORK_G  ,DataSetDef.MAX_BATTLESKILLWORK_G  ,DataSetDef.MIN_BATTLESKILLWORK_G  ,DataSetDef.MAX_BATTLESKILLWORK_G  ,});
				return _CalcG004Unit;
			}
			set
			{_CalcG004Unit=value;}
		}

		[IgnoreDataMemberAttribute]
		public List<int> CalcG005
		{
			get
			{
				_CalcG005 =DataSetDef.SetList(_CalcG005, 2);
				// The Max-inside-Min order matters. If MIN_BATTLESKILLWORK_G were greater than
				// MAX_BATTLESKILLWORK_G, this expression would always yield the maximum whatever
				// was stored.
				_CalcG005[0] =Math.Min(DataSetDef.MAX_BATTLESKILLWORK_G  ,Math.Max(DataSetDef.MIN_BATTLESKILLWORK_G  ,_CalcG005[0]));
				_CalcG005[1] =Math.Min(DataSetDef.MAX_BATTLESKILLWORK_G  ,Math.Max(DataSetDef.MIN_BATTLESKILLWORK_G  ,_CalcG005[1]));
				return _CalcG005;
			}
			set
			{_CalcG005=value;}
		}

		[IgnoreDataMemberAttribute]
		public List<int> CalcG005Unit
		{
			get
			{
				_CalcG005Unit =DataSetDef.SetList(_CalcG005Unit, DataSetDef.DIVISIONDATASET_DIVS * 2);
				// The same two G bounds pairs are passed as in the other Unit properties, so
				// changing the G limits affects every Unit list in this file together.
				DataSetDef.CompListInt( _CalcG005Unit, 2, new int[]{DataSetDef.MIN_BATTLESKILLWORK_G  ,DataSetDef.MAX_BATTLESKILLWORK_G  ,DataSetDef.MIN_BATTLESKILLWORK_G  ,DataSetDef.MAX_BATTLESKILLWORK_G  ,});
				return _CalcG005Unit;
			}
			set
			{_CalcG005Unit=value;}
		}

		[IgnoreDataMemberAttribute]
		public List<int> CalcG006
		{
			get
			{
				_CalcG006 =DataSetDef.SetList(_CalcG006, 2);
				// Clamping in place means a caller holding a reference to the returned list sees
				// its entries already bounded.
				_CalcG006[0] =Math.Min(DataSetDef.MAX_BATTLESKILLWORK_G  ,Math.Max(DataSetDef.MIN_BATTLESKILLWORK_G  ,_CalcG006[0]));
				_CalcG006[1] =Math.Min(DataSetDef.MAX_BATTLESKILLWORK_G  ,Math.Max(DataSetDef.MIN_BATTLESKILLWORK_G  ,_CalcG006[1]));
				return _CalcG006;
			}
			set
			{_CalcG006=value;}
		}

		[IgnoreDataMemberAttribute]
		public List<int> CalcH001
		{
			get
			{
				_CalcH001 =DataSetDef.SetList(_CalcH001, 2);
				// CalcH001 uses its own H001 limits, while CalcH002 below uses the shared H
				// limits.
				_CalcH001[0] =Math.Min(DataSetDef.MAX_BATTLESKILLWORK_H001  ,Math.Max(DataSetDef.MIN_BATTLESKILLWORK_H001  ,_CalcH001[0]));
				_CalcH001[1] =Math.Min(DataSetDef.MAX_BATTLESKILLWORK_H001  ,Math.Max(DataSetDef.MIN_BATTLESKILLWORK_H001  ,_CalcH001[1]));
				return _CalcH001;
			}
			set
			{_CalcH001=value;}
		}

		[IgnoreDataMemberAttribute]
		public List<int> CalcH002
		{
			get
			{
				_CalcH002 =DataSetDef.SetList(_CalcH002, 2);
				// The shared H limits used here are also applied to CalcHStatus and CalcH014.
				_CalcH002[0] =Math.Min(DataSetDef.MAX_BATTLESKILLWORK_H  ,Math.Max(DataSetDef.MIN_BATTLESKILLWORK_H  ,_CalcH002[0]));
				_CalcH002[1] =Math.Min(DataSetDef.MAX_BATTLESKILLWORK_H  ,Math.Max(DataSetDef.MIN_BATTLESKILLWORK_H  ,_CalcH002[1]));
				return _CalcH002;
			}
			set
			{_CalcH002=value;}
		}

		[IgnoreDataMemberAttribute]
		public List<int> CalcH003
		{
			get
			{
				_CalcH003 =DataSetDef.SetList(_CalcH003, 2);
				// H003 through H008 each read their own per-value MIN and MAX constants, so the
				// constants for one property never affect the others.
				_CalcH003[0] =Math.Min(DataSetDef.MAX_BATTLESKILLWORK_H003  ,Math.Max(DataSetDef.MIN_BATTLESKILLWORK_H003  ,_CalcH003[0]));
				_CalcH003[1] =Math.Min(DataSetDef.MAX_BATTLESKILLWORK_H003  ,Math.Max(DataSetDef.MIN_BATTLESKILLWORK_H003  ,_CalcH003[1]));
				return _CalcH003;
			}
			set
			{_CalcH003=value;}
		}

		[IgnoreDataMemberAttribute]
		public List<int> CalcH004
		{
			get
			{
				_CalcH004 =DataSetDef.SetList(_CalcH004, 2);
				_CalcH004[0] =Math.Min(DataSetDef.MAX_BATTLESKILLWORK_H004  ,Math.Max(DataSetDef.MIN_BATTLESKILLWORK_H004  ,_CalcH004[0]));
				_CalcH004[1] =Math.Min(DataSetDef.MAX_BATTLESKILLWORK_H004  ,Math.Max(DataSetDef.MIN_BATTLESKILLWORK_H004  ,_CalcH004[1]));
				return _CalcH004;
			}
			set
			{_CalcH004=value;}
		}

		[IgnoreDataMemberAttribute]
		public List<int> CalcH005
		{
			get
			{
				_CalcH005 =DataSetDef.SetList(_CalcH005, 2);
				_CalcH005[0] =Math.Min(DataSetDef.MAX_BATTLESKILLWORK_H005  ,Math.Max(DataSetDef.MIN_BATTLESKILLWORK_H005  ,_CalcH005[0]));
				_CalcH005[1] =Math.Min(DataSetDef.MAX_BATTLESKILLWORK_H005  ,Math.Max(DataSetDef.MIN_BATTLESKILLWORK_H005  ,_CalcH005[1]));
				return _CalcH005;
			}
			set
			{_CalcH005=value;}
		}

		[IgnoreDataMemberAttribute]
		public List<int> CalcH006
		{
			get
			{
				// Sizing is repeated on every read, so a list assigned through the setter is
				// passed through SetList before it is indexed.
				_CalcH006 =DataSetDef.SetList(_CalcH006, 2);
				_CalcH006[0] =Math.Min(DataSetDef.MAX_BATTLESKILLWORK_H006  ,Math.Max(DataSetDef.MIN_BATTLESKILLWORK_H006  ,_CalcH006[0]));
				_CalcH006[1] =Math.Min(DataSetDef.MAX_BATTLESKILLWORK_H006  ,Math.Max(DataSetDef.MIN_BATTLESKILLWORK_H006  ,_CalcH006[1]));
				return _CalcH006;
			}
			set
			{_CalcH006=value;}
		}

		[IgnoreDataMemberAttribute]
		public List<int> CalcH007
		{
			get
			{
				_CalcH007 =DataSetDef.SetList(_CalcH007, 2);
				_CalcH007[0] =Math.Min(DataSetDef.MAX_BATTLESKILLWORK_H007  ,Math.Max(DataSetDef.MIN_BATTLESKILLWORK_H007  ,_CalcH007[0]));
				_CalcH007[1] =Math.Min(DataSetDef.MAX_BATTLESKILLWORK_H007  ,Math.Max(DataSetDef.MIN_BATTLESKILLWORK_H007  ,_CalcH007[1]));
				return _CalcH007;
			}
			set
			{_CalcH007=value;}
		}

		[IgnoreDataMemberAttribute]
		public List<int> CalcH008
		{
			get
			{
				_CalcH008 =DataSetDef.SetList(_CalcH008, 2);
				_CalcH008[0] =Math.Min(DataSetDef.MAX_BATTLESKILLWORK_H008  ,Math.Max(DataSetDef.MIN_BATTLESKILLWORK_H008  ,_CalcH008[0]));
				_CalcH008[1] =Math.Min(DataSetDef.MAX_BATTLESKILLWORK_H008  ,Math.Max(DataSetDef.MIN_BATTLESKILLWORK_H008  ,_CalcH008[1]));
				return _CalcH008;
			}
			set
			{_CalcH008=value;}
		}

		[IgnoreDataMemberAttribute]
		public List<int> CalcHStatus
		{
			get
			{
				// The required length follows STR_STATUS.Count * 2; for example, 5 status entries
				// need 10 values. This is the only SetList call here that passes a third argument,
				// 0.
				_CalcHStatus =DataSetDef.SetList(_CalcHStatus, DataSetDef.STR_STATUS.Count * 2 , 0);
				// Every pair of slots is bounded with the shared H limits, the same ones CalcH002
				// applies inline.
				DataSetDef.CompListInt( _CalcHStatus, 2, new int[]{DataSetDef.MIN_BATTLESKILLWORK_H  ,DataSetDef.MAX_BATTLESKILLWORK_H  ,DataSetDef.MIN_BATTLESKILLWORK_H  ,DataSetDef.MAX_BATTLESKILLWORK_H  ,});
				return _CalcHStatus;
			}
			set
			{_CalcHStatus=value;}
		}

		[IgnoreDataMemberAttribute]
		public List<int> CalcH013
		{
			get
			{
				_CalcH013 =DataSetDef.SetList(_CalcH013, 2);
				_CalcH013[0] =Math.Min(DataSetDef.MAX_BATTLESKILLWORK_H013  ,Math.Max(DataSetDef.MIN_BATTLESKILLWORK_H013  ,_CalcH013[0]));
				_CalcH013[1] =Math.Min(DataSetDef.MAX_BATTLESKILLWORK_H013  ,Math.Max(DataSetDef.MIN_BATTLESKILLWORK_H013  ,_CalcH013[1]));
				return _CalcH013;
			}
			set
			{_CalcH013=value;}
		}

		[IgnoreDataMemberAttribute]
		public List<int> CalcH014
		{
			get
			{
				_CalcH014 =DataSetDef.SetList(_CalcH014, 2);
				// Clamping applies to the list that AddC002003 returns. This getter never assigns
				// that list back to _CalcH014.
				List<int> tmpValue=AddC002003(_CalcH014);
				tmpValue[0] =Math.Min(DataSetDef.MAX_BATTLESKILLWORK_H  ,Math.Max(DataSetDef.MIN_BATTLESKILLWORK_H  ,tmpValue[0]));
				tmpValue[1] =Math.Min(DataSetDef.MAX_BATTLESKILLWORK_H  ,Math.Max(DataSetDef.MIN_BATTLESKILLWORK_H  ,tmpValue[1]));
				return tmpValue;
			}
			// The setter writes the same field that CalcH014_ reads, so the two properties share
			// one stored list.
			set
			{_CalcH014=value;}
		}

		[IgnoreDataMemberAttribute]
		public List<int> CalcH014_
		{
			get
			{
				_CalcH014 =DataSetDef.SetList(_CalcH014, 2);
				return _CalcH014;
			}
			set
			{_CalcH014=value;}
		}

		[IgnoreDataMemberAttribute]
		public List<int> CalcH015
		{
			get
			{
				_CalcH015 =DataSetDef.SetList(_CalcH015, 2);
				// Same flow as CalcH014, but the value from AddC002003 is bounded by the H015
				// limits.
				List<int> tmpValue=AddC002003(_CalcH015);
				tmpValue[0] =Math.Min(DataSetDef.MAX_BATTLESKILLWORK_H015  ,Math.Max(DataSetDef.MIN_BATTLESKILLWORK_H015  ,tmpValue[0]));
				tmpValue[1] =Math.Min(DataSetDef.MAX_BATTLESKILLWORK_H015  ,Math.Max(DataSetDef.MIN_BATTLESKILLWORK_H015  ,tmpValue[1]));
				return tmpValue;
			}
			set
			{_CalcH015=value;}
		}

		[IgnoreDataMemberAttribute]
		public List<int> CalcH015_
		{
			get
			{
				_CalcH015 =DataSetDef.SetList(_CalcH015, 2);
				return _CalcH015;
			}
			set
			{_CalcH015=value;}
		}

		[IgnoreDataMemberAttribute]
		public List<int> CalcH050
		{
			get
			{
				_CalcH050 =DataSetDef.SetList(_CalcH050, 2);
				// Plain inline clamp with the H050 limits; no AddC002003 step.
				_CalcH050[0] =Math.Min(DataSetDef.MAX_BATTLESKILLWORK_H050  ,Math.Max(DataSetDef.MIN_BATTLESKILLWORK_H050  ,_CalcH050[0]));
				_CalcH050[1] =Math.Min(DataSetDef.MAX_BATTLESKILLWORK_H050  ,Math.Max(DataSetDef.MIN_BATTLESKILLWORK_H050  ,_CalcH050[1]));
				return _CalcH050;
			}
			set
			{_CalcH050=value;}
		}

		[IgnoreDataMemberAttribute]
		public List<int> CalcH051
		{
			get
			{
				_CalcH051 =DataSetDef.SetList(_CalcH051, 2);
				_CalcH051[0] =Math.Min(DataSetDef.MAX_BATTLESKILLWORK_H051  ,Math.Max(DataSetDef.MIN_BATTLESKILLWORK_H051  ,_CalcH051[0]));
				_CalcH051[1] =Math.Min(DataSetDef.MAX_BATTLESKILLWORK_H051  ,Math.Max(DataSetDef.MIN_BATTLESKILLWORK_H051  ,_CalcH051[1]));
				return _CalcH051;
			}
			set
			{_CalcH051=value;}
		}

		[IgnoreDataMemberAttribute]
		public List<int> CalcH052
		{
			get
			{
				_CalcH052 =DataSetDef.SetList(_CalcH052, 2);
				// The result of AddC002003 is clamped to the H052 limits and returned; _CalcH052
				// itself keeps its unclamped entries.
				List<int> tmpValue=AddC002003(_CalcH052);
				tmpValue[0] =Math.Min(DataSetDef.MAX_BATTLESKILLWORK_H052  ,Math.Max(DataSetDef.MIN_BATTLESKILLWORK_H052  ,tmpValue[0]));
				tmpValue[1] =Math.Min(DataSetDef.MAX_BATTLESKILLWORK_H052  ,Math.Max(DataSetDef.MIN_BATTLESKILLWORK_H052  ,tmpValue[1]));
				return tmpValue;
			}
			set
			{_CalcH052=value;}
		}

		[IgnoreDataMemberAttribute]
		public List<int> CalcH052_
		{
			get
			{
				_CalcH052 =DataSetDef.SetList(_CalcH052, 2);
				return _CalcH052;
			}
			set
			{_CalcH052=value;}
		}


		[IgnoreDataMemberAttribute]
		public List<int> CalcI001
		{
			get
			{
				_CalcI001 =DataSetDef.SetList(_CalcI001, 2);
				_CalcI001[0] =Math.Min(DataSetDef.MAX_BATTLESKILLWORK_I  ,Math.Max(DataSetDef.MIN_BATTLESKILLWORK_I  ,_CalcI001[0]));
				_CalcI001[1] =Math.Min(DataSetDef.MAX_BATTLESKILLWORK_I  ,Math.Max(DataSetDef.MIN_BATTLESKILLWORK_I  ,_CalcI001[1]));
				return _CalcI001;
			}
			set
			{_CalcI001=value;}
		}

		[IgnoreDataMemberAttribute]
		public List<int> CalcI002
		{
			get
			{
				_CalcI002 =DataSetDef.SetList(_CalcI002, 2);
				_CalcI002[0] =Math.Min(DataSetDef.MAX_BATTLESKILLWORK_I  ,Math.Max(DataSetDef.MIN_BATTLESKILLWORK_I  ,_CalcI002[0]));
				_CalcI002[1] =Math.Min(DataSetDef.MAX_BATTLESKILLWORK_I  ,Math.Max(DataSetDef.MIN_BATTLESKILLWORK_I  ,_CalcI002[1]));
				return _CalcI002;
			}
			set
			{_CalcI002=value;}
		}

		[IgnoreDataMemberAttribute]
		public List<int> CalcI003
		{
			get
			{
				_CalcI003 =DataSetDef.SetList(_CalcI003, 2);
				_CalcI003[0] =Math.Min(DataSetDef.MAX_BATTLESKILLWORK_I  ,Math.Max(DataSetDef.MIN_BATTLESKILLWORK_I  ,_CalcI003[0]));
				_CalcI003[1] =Math.Min(DataSetDef.MAX_BATTLESKILLWORK_I  ,Math.Max(DataSetDef.MIN_BATTLESKILLWORK_I  ,_CalcI003[1]));
				return _CalcI003;
			}
			set
			{_CalcI003=value;}
		}

		[IgnoreDataMemberAttribute]
		public List<int> CalcI004
		{
			get
			{
				_CalcI004 =DataSetDef.SetList(_CalcI004, 2);
				_CalcI004[0] =Math.Min(DataSetDef.MAX_BATTLESKILLWORK_I  ,Math.Max(DataSetDef.MIN_BATTLESKILLWORK_I  ,_CalcI004[0]));
				_CalcI004[1] =Math.Min(DataSetDef.MAX_BATTLESKILLWORK_I  ,Math.Max(DataSetDef.MIN_BATTLESKILLWORK_I  ,_CalcI004[1]));
				return _CalcI004;
			}
			set
			{_CalcI004=value;}
		}

		[IgnoreDataMemberAttribute]
		public List<int> CalcI005
		{
			get
			{
				_CalcI005 =DataSetDef.SetList(_CalcI005, 2);
				_CalcI005[0] =Math.Min(DataSetDef.MAX_BATTLESKILLWORK_I005  ,Math.Max(DataSetDef.MIN_BATTLESKILLWORK_I005  ,_CalcI005[0]));
				_CalcI005[1] =Math.Min(DataSetDef.MAX_BATTLESKILLWORK_I005  ,Math.Max(DataSetDef.MIN_BATTLESKILLWORK_I005  ,_CalcI005[1]));
				return _CalcI005;
			}
			set
			{_CalcI005=value;}
		}

		[IgnoreDataMemberAttribute]
		public List<int> CalcI010
		{
			get
			{
				_CalcI010 =DataSetDef.SetList(_CalcI010, 2);
				// I010, I011 and I012 each clamp with their own constants; the write-back makes
				// the bounded values persist in the field.
				_CalcI010[0] =Math.Min(DataSetDef.MAX_BATTLESKILLWORK_I010  ,Math.Max(DataSetDef.MIN_BATTLESKILLWORK_I010  ,_CalcI010[0]));
				_CalcI010[1] =Math.Min(DataSetDef.MAX_BATTLESKILLWORK_I010  ,Math.Max(DataSetDef.MIN_BATTLESKILLWORK_I010  ,_CalcI010[1]));
				return _CalcI010;
			}
			set
			{_CalcI010=value;}
		}

		[IgnoreDataMemberAttribute]
		public List<int> CalcI011
		{
			get
			{
				_CalcI011 =DataSetDef.SetList(_CalcI011, 2);
				_CalcI011[0] =Math.Min(DataSetDef.MAX_BATTLESKILLWORK_I011  ,Math.Max(DataSetDef.MIN_BATTLESKILLWORK_I011  ,_CalcI011[0]));
				_CalcI011[1] =Math.Min(DataSetDef.MAX_BATTLESKILLWORK_I011  ,Math.Max(DataSetDef.MIN_BATTLESKILLWORK_I011  ,_CalcI011[1]));
				return _CalcI011;
			}
			set
			{_CalcI011=value;}
		}

		[IgnoreDataMemberAttribute]
		public List<int> CalcI012
		{
			get
			{
				_CalcI012 =DataSetDef.SetList(_CalcI012, 2);
				_CalcI012[0] =Math.Min(DataSetDef.MAX_BATTLESKILLWORK_I012  ,Math.Max(DataSetDef.MIN_BATTLESKILLWORK_I012  ,_CalcI012[0]));
				_CalcI012[1] =Math.Min(DataSetDef.MAX_BATTLESKILLWORK_I012  ,Math.Max(DataSetDef.MIN_BATTLESKILLWORK_I012  ,_CalcI012[1]));
				return _CalcI012;
			}
			set
			{_CalcI012=value;}
		}

		[IgnoreDataMemberAttribute]
		public List<int> CalcI013
		{
			get
			{
				_CalcI013 =DataSetDef.SetList(_CalcI013, 2);
				// Like CalcH014, the clamped list is the one AddC002003 returns, bounded here by
				// the I013 limits.
				List<int> tmpValue=AddC002003(_CalcI013);
				tmpValue[0] =Math.Min(DataSetDef.MAX_BATTLESKILLWORK_I013  ,Math.Max(DataSetDef.MIN_BATTLESKILLWORK_I013  ,tmpValue[0]));
				tmpValue[1] =Math.Min(DataSetDef.MAX_BATTLESKILLWORK_I013  ,Math.Max(DataSetDef.MIN_BATTLESKILLWORK_I013  ,tmpValue[1]));
				return tmpValue;
			}
			set
			{_CalcI013=value;}
		}

		[IgnoreDataMemberAttribute]
		public List<int> CalcI013_
		{
			get
			{
				_CalcI013 =DataSetDef.SetList(_CalcI013, 2);
				return _CalcI013;
			}
			set
			{_CalcI013=value;}
		}

		[IgnoreDataMemberAttribute]
		public List<int> CalcI014
		{
			get
			{
				_CalcI014 =DataSetDef.SetList(_CalcI014, 2);
				// Same adjusted-then-clamped flow, using the I014 limits.
				List<int> tmpValue=AddC002003(_CalcI014);
				tmpValue[0] =Math.Min(DataSetDef.MAX_BATTLESKILLWORK_I014  ,Math.Max(DataSetDef.MIN_BATTLESKILLWORK_I014  ,tmpValue[0]));
				tmpValue[1] =Math.Min(DataSetDef.MAX_BATTLESKILLWORK_I014  ,Math.Max(DataSetDef.MIN_BATTLESKILLWORK_I014  ,tmpValue[1]));
				return tmpValue;
			}
			set
			{_CalcI014=value;}
		}

		[IgnoreDataMemberAttribute]
		public List<int> CalcI014_
		{
			get
			{
				_CalcI014 =DataSetDef.SetList(_CalcI014, 2);
				return _CalcI014;
			}
			set
			{_CalcI014=value;}
		}

		[IgnoreDataMemberAttribute]
		public List<int> CalcI015
		{
			get
			{
				_CalcI015 =DataSetDef.SetList(_CalcI015, 2);
				// Back to a direct clamp with no adjustment step, using the I015 limits.
				_CalcI015[0] =Math.Min(DataSetDef.MAX_BATTLESKILLWORK_I015  ,Math.Max(DataSetDef.MIN_BATTLESKILLWORK_I015  ,_CalcI015[0]));
				_CalcI015[1] =Math.Min(DataSetDef.MAX_BATTLESKILLWORK_I015  ,Math.Max(DataSetDef.MIN_BATTLESKILLWORK_I015  ,_CalcI015[1]));
				return _CalcI015;
			}
			set
			{_CalcI015=value;}
		}

		[IgnoreDataMemberAttribute]
		public List<int> CalcI016
		{
			get
			{
				_CalcI016 =DataSetDef.SetList(_CalcI016, 2);
				// Fixed literal bounds 0 and 999 instead of DataSetDef constants. For example, a
				// stored 1200 reads back as 999 and a stored -5 as 0.
				_CalcI016[0] =Math.Min(999  ,Math.Max(0  ,_CalcI016[0]));
				_CalcI016[1] =Math.Min(999  ,Math.Max(0  ,_CalcI016[1]));
				return _CalcI016;
			}
			set
			{_CalcI016=value;}
		}

		[IgnoreDataMemberAttribute]
		public List<int> CalcI017
		{
			get
			{
				_CalcI017 =DataSetDef.SetList(_CalcI017, 2);
				_CalcI017[0] =Math.Min(DataSetDef.MAX_BATTLESKILLWORK_I017  ,Math.Max(DataSetDef.MIN_BATTLESKILLWORK_I017  ,_CalcI017[0]));
				_CalcI017[1] =Math.Min(DataSetDef.MAX_BATTLESKILLWORK_I017  ,Math.Max(DataSetDef.MIN_BATTLESKILLWORK_I017  ,_CalcI017[1]));
				return _CalcI017;
			}
			set
			{_CalcI017=value;}
		}

		[IgnoreDataMemberAttribute]
		public List<int> CalcI018
		{
			get
			{
				_CalcI018 =DataSetDef.SetList(_CalcI018, 2);
				// Uses the same literal 0 to 999 range as CalcI016, written separately, so
				// changing one range does not change the other.
				_CalcI018[0] =Math.Min(999  ,Math.Max(0  ,_CalcI018[0]));
				_CalcI018[1] =Math.Min(999  ,Math.Max(0  ,_CalcI018[1]));
				return _CalcI018;
			}
			set
			{_CalcI018=value;}
		}

		[IgnoreDataMemberAttribute]
		public List<int> CalcI019
		{
			get
			{
				_CalcI019 =DataSetDef.SetList(_CalcI019, 2);
				// Per-value I019 limits. As with every inline clamp here, the two slots are
				// bounded separately.
				_CalcI019[0] =Math.Min(DataSetDef.MAX_BATTLESKILLWORK_I019  ,Math.Max(DataSetDef.MIN_BATTLESKILLWORK_I019  ,_CalcI019[0]));
				_CalcI019[1] =Math.Min(DataSetDef.MAX_BATTLESKILLWORK_I019  ,Math.Max(DataSetDef.MIN_BATTLESKILLWORK_I019  ,_CalcI019[1]));
				return _CalcI019;
			}
			set
			{_CalcI019=value;}
		}

		[IgnoreDataMemberAttribute]
		public List<int> CalcI020
		{
			get
			{
				_CalcI020 =DataSetDef.SetList(_CalcI020, 2);
				_CalcI020[0] =Math.Min(DataSetDef.MAX_BATTLESKILLWORK_I020  ,Math.Max(DataSetDef.MIN_BATTLESKILLWORK_I020  ,_CalcI020[0]));
				_CalcI020[1] =Math.Min(DataSetDef.MAX_BATTLESKILLWORK_I020  ,Math.Max(DataSetDef.MIN_BATTLESKILLWORK_I020  ,_CalcI020[1]));
				return _CalcI020;
			}
			set
			{_CalcI020=value;}
		}

		[IgnoreDataMemberAttribute]
		public List<int> CalcI021
		{
			get
			{
				_CalcI021 =DataSetDef.SetList(_CalcI021, 2);
				// Per-value I021 limits; values assigned through the setter become bounded on the
				// first read.
				_CalcI021[0] =Math.Min(DataSetDef.MAX_BATTLESKILLWORK_I021  ,Math.Max(DataSetDef.MIN_BATTLESKILLWORK_I021  ,_CalcI021[0]));
				_CalcI021[1] =Math.Min(DataSetDef.MAX_BATTLESKILLWORK_I021  ,Math.Max(DataSetDef.MIN_BATTLESKILLWORK_I021  ,_CalcI021[1]));
				return _CalcI021;
			}
			set
			{_CalcI021=value;}
		}



		[IgnoreDataMemberAttribute]
		public List<int> CalcI022
		{
			get
			{
				_CalcI022 =DataSetDef.SetList(_CalcI022, 2);
				// Per-value I022 limits, applied to both slots of the stored list.
				_CalcI022[0] =Math.Min(DataSetDef.MAX_BATTLESKILLWORK_I022  ,Math.Max(DataSetDef.MIN_BATTLESKILLWORK_I022  ,_CalcI022[0]));
				_CalcI022[1] =Math.Min(DataSetDef.MAX_BATTLESKILLWORK_I022  ,Math.Max(DataSetDef.MIN_BATTLESKILLWORK_I022  ,_CalcI022[1]));
				return _CalcI022;
			}
			set
			{_CalcI022=value;}
		}

		[IgnoreDataMemberAttribute]
		public List<int> CalcI023
		{
			get
			{
				_CalcI023 =DataSetDef.SetList(_CalcI023, 2);
				// As in each inline-clamped property here, the field itself is returned, so a
				// caller that modifies the returned list changes the stored value directly.
				_CalcI023[0] =Math.Min(DataSetDef.MAX_BATTLESKILLWORK_I023  ,Math.Max(DataSetDef.MIN_BATTLESKILLWORK_I023  ,_CalcI023[0]));
				_CalcI023[1] =Math.Min(DataSetDef.MAX_BATTLESKILLWORK_I023  ,Math.Max(DataSetDef.MIN_BATTLESKILLWORK_I023  ,_CalcI023[1]));
				return _CalcI023;
			}
			set
			{_CalcI023=value;}
		}

}
}
