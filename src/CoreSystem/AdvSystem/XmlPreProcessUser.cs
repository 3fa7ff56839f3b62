/*
 * Expands shorthand script tags into the engine's sprite, motion and transition tags before the
 * XML is deserialized. OnProcess receives the tag already split into fields in args[0], with the
 * tag name at index 0, and appends replacement tag strings to the list in args[1]. It returns true
 * when it recognised and expanded the name, and false otherwise. Character-related tags map a slot
 * field of L, R or C to sprite slots 0, 1 and 2 and parse any other value as an integer slot.
 * Vectors and colours are packed as x-separated components, such as pos="0x0x1000".
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace CoreSystem.AdvSystem
{
	/*
	 * XML前処理レシピ
	 * 
	 */
	/// <summary区間>
	/// XMLデータの前処理
	/// </summary区間
	[XmlPreDecoderEvent]
	public class XmlPreProcessUser : XmlPrePostProcessBass
	{
		public XmlPreProcessUser()
		{
		}

		// デシリアライトする前の処理
		// -> args[0]にxmlのタグごと入っているので、加工したいタグで分岐して独自処理して、
		// xml圧縮データに戻して返す
		/// <summary区間>
		/// デシリアライズ前に呼ばれるイベント
		/// </summary区間
		/// <param name="args">args[0]がXMLデーター args[1]が戻り値</param>
		/// <returns>処理したタグならtrue</returns>
		public override bool OnProcess(params object[] args)
		{
			// Each branch reads fields by fixed index, so the caller must supply at least as many
			// fields as that branch uses, for example indices 0 to 6 for EFX.
			string[] _TAGs = (string[])args[0];
			List<string> _Ret = (List<string>)args[1];

			// BG clears all sprites, then shows backimage/<field 1> on layer 0 at depth 1000, with
			// field 2 as the x scale. BGA does the same but uses field 1 as a full path.
			if (_TAGs[0] == "BG")
			{
				_Ret.Add("<SpriteClearALL/>");
				_Ret.Add(string.Format("<BgSprite_0 file=\"backimage/{0}\" pos=\"0x0x1000\" rot=\"0x0x0\" scale=\"{1}x1x0\" color=\"1x1x1x1\"/>",
					_TAGs[1], _TAGs[2]));
				return true;
			}
			else if (_TAGs[0] == "BGX")
			{
				// BGX adds a background on layer 1 without clearing, copying pos, rot, scale and
				// colour strings from fields 2 to 5 unchanged.
				_Ret.Add(string.Format("<BgSprite_1 file=\"backimage/{0}\" pos=\"{1}\" rot=\"{2}\" scale=\"{3}\" color=\"{4}\"/>",
					_TAGs[1], _TAGs[2], _TAGs[3], _TAGs[4], _TAGs[5]));
				return true;
			}
			else if (_TAGs[0] == "BGA")
			{
				_Ret.Add(string.Format("<BgSprite_0 file=\"{0}\" pos=\"0x0x1000\" rot=\"0x0x0\" scale=\"{1}x1x0\" color=\"1x1x1x1\"/>",
					_TAGs[1], _TAGs[2]));
				return true;
			}
			else if (_TAGs[0] == "EFX")
			{
				// EFX and EFX2 differ only in the layer, 1 or 2; field 6 is passed through as abs.
				_Ret.Add(string.Format("<BgSprite_1 file=\"effectimage/{0}\" pos=\"{1}\" rot=\"{2}\" scale=\"{3}\" color=\"{4}\" abs=\"{5}\"/>",
					_TAGs[1], _TAGs[2], _TAGs[3], _TAGs[4], _TAGs[5], _TAGs[6]));
				return true;
			}
			else if (_TAGs[0] == "EFX2")
			{
				_Ret.Add(string.Format("<BgSprite_2 file=\"effectimage/{0}\" pos=\"{1}\" rot=\"{2}\" scale=\"{3}\" color=\"{4}\" abs=\"{5}\"/>",
					_TAGs[1], _TAGs[2], _TAGs[3], _TAGs[4], _TAGs[5], _TAGs[6]));
				return true;
			}
			else if (_TAGs[0] == "ColorClear")
			{
				_Ret.Add("<SpriteClearALL/>");
				// Field 1 supplies the RGB part and alpha is fixed at 1, so "1x0x0" gives
				// color="1x0x0x1".
				_Ret.Add(string.Format("<BgSprite_0 file=\"effectimage/efx_00\" pos=\"0x0x0\" rot=\"0x0x0\" scale=\"1x1x1\" color=\"{0}x1\"/>",
					_TAGs[1]));
				return true;
			}
			else if (_TAGs[0] == "Partition")
			{
				// Two opaque black efx_00 strips on layers 3 and 4 at y +664 and -664. Partition2
				// takes their colour and abs from fields 1 and 2, and Partition3 moves them to
				// ±712.
				_Ret.Add("<BgSprite_3 file=\"effectimage/efx_00\" pos=\"0x664x0\" rot=\"0x0x0\" scale=\"1x1x1\" color=\"0x0x0x1\" abs=\"1\"/>");
				_Ret.Add("<BgSprite_4 file=\"effectimage/efx_00\" pos=\"0x-664x0\" rot=\"0x0x0\" scale=\"1x1x1\" color=\"0x0x0x1\" abs=\"6\"/>");
				return true;
			}
			else if (_TAGs[0] == "Partition2")
			{
				_Ret.Add(string.Format("<BgSprite_3 file=\"effectimage/efx_00\" pos=\"0x664x0\" rot=\"0x0x0\" scale=\"1x1x1\" color=\"{0}x1\" abs=\"{1}\"/>",
					_TAGs[1], _TAGs[2]));
				_Ret.Add(string.Format("<BgSprite_4 file=\"effectimage/efx_00\" pos=\"0x-664x0\" rot=\"0x0x0\" scale=\"1x1x1\" color=\"{0}x1\" abs=\"{1}\"/>",
					_TAGs[1], _TAGs[2]));
				return true;
			}
			else if (_TAGs[0] == "Partition3")
			{
				_Ret.Add("<BgSprite_3 file=\"effectimage/efx_00\" pos=\"0x712x0\" rot=\"0x0x0\" scale=\"1x1x1\" color=\"0x0x0x1\" abs=\"6\"/>");
				_Ret.Add("<BgSprite_4 file=\"effectimage/efx_00\" pos=\"0x-712x0\" rot=\"0x0x0\" scale=\"1x1x1\" color=\"0x0x0x1\" abs=\"6\"/>");
				return true;
			}
			else if (_TAGs[0] == "CG")
			{
				_Ret.Add("<SpriteClearALL/>");
				// CG clears all sprites and shows a main image on layer 5. FCG below instead puts
				// a black backdrop on layer 0 under the image on layer 1 at a fixed scale of 1.
				_Ret.Add(string.Format("<BgSprite_5 file=\"mainimage/{0}\" pos=\"0x0x1000\" rot=\"0x0x0\" scale=\"{1}x1x0\" color=\"1x1x1x1\"/>",
					_TAGs[1], _TAGs[2]));
				return true;
			}
			else if (_TAGs[0] == "FCG")
			{
				_Ret.Add("<SpriteClearALL/>");
				_Ret.Add("<BgSprite_0 file=\"effectimage/efx_00\" pos=\"0x0x0\" rot=\"0x0x0\" scale=\"1x1x1\" color=\"0x0x0x1\" abs=\"6\"/>");
				_Ret.Add(string.Format("<BgSprite_1 file=\"mainimage/{0}\" pos=\"0x0x1000\" rot=\"0x0x0\" scale=\"1x1x0\" color=\"1x1x1x1\"/>",
					_TAGs[1]));
				return true;
			}
			else if (_TAGs[0] == "Char")
			{
				// Char fields are: 1 name, 2 slot, 3 file, 4 face, 5 x scale, 6 alpha, and 7 an
				// optional motion time. A non-numeric slot other than L, R or C makes int.Parse
				// throw.
				int nid = 0;
				switch (_TAGs[2])
				{
					case "L":
						nid = 0;
						break;
					case "R":
						nid = 1;
						break;
					case "C":
						nid = 2;
						break;
					default:
						nid = int.Parse(_TAGs[2]);
						break;
				}
				// Only slots below 9 are cleared before being redrawn.
				if (nid < 9)
				{
					_Ret.Add(string.Format("<SpriteClear_{0}/>", nid));
				}
				string sf = "";
				// The literal "null" means no file; the face field treats "noface" the same way.
				if(_TAGs[3] != "null")
				{
					sf = _TAGs[3];
				}
				string se = "";
				if(_TAGs[4] != "noface" && _TAGs[4] != "null")
				{
					se = _TAGs[4];
				}

				string sname = _TAGs[1] == "null" ? "" : _TAGs[1];
				string _strTag = "";
				_strTag = string.Format("<Sprite_{0} ", nid);
				_strTag += string.Format("name=\"{0}\" file=\"{1}\" add0=\"{2}\" ", sname, sf, se);
				// A numeric slot matches no case here or in the abs switch below, so it gets
				// neither pos nor abs.
				switch (_TAGs[2])
				{
					case "L":
						_strTag += string.Format("pos=\"-400x0x50\" ");
						break;
					case "R":
						_strTag += string.Format("pos=\"400x0x50\" ");
						break;
					case "C":
						_strTag += string.Format("pos=\"0x0x50\" ");
						break;
				}

				// An empty scale or alpha defaults to 1. This writes back into the field array, so
				// the SpriteM tag below also uses the defaulted scale.
				if (string.IsNullOrEmpty(_TAGs[5]))
				{
					_TAGs[5] = "1";
				}
				if (string.IsNullOrEmpty(_TAGs[6]))
				{
					_TAGs[6] = "1";
				}
				_strTag += string.Format("rot=\"0x0x0\" scale=\"{0}x1x1\" color=\"1x1x1x{1}\" ", _TAGs[5], _TAGs[6]);
				switch (_TAGs[2])
				{
					case "L":
						_strTag += "abs=\"3\" ";
						break;
					case "R":
						_strTag += "abs=\"2\" ";
						break;
					case "C":
						_strTag += "abs=\"1\" ";
						break;
				}
				// Slots 10 and above are written disabled and, further down, get no Trans.
				_strTag += nid < 10 ? "/>" : "enable=\"false\" />";
				_Ret.Add(_strTag);

				// With a time in field 7, an easeOutQuart motion is given a pose 150 px further
				// out at alpha 0 (for example, x -550 for L). A PreWait of the same time follows.
				// The SpriteM text is appended to _strTag, so this second entry repeats the Sprite
				// tag before it.
				if (!string.IsNullOrEmpty(_TAGs[7]))
				{
					string sf2 = "";
					switch (_TAGs[2])
					{
						case "L":
							sf2 = "pos=\"-550x0x50\" color=\"1x1x1x0\" ";
							break;
						case "R":
							sf2 = "pos=\"550x0x50\" color=\"1x1x1x0\" ";
							break;
						case "C":
							sf2 = "pos=\"150x0x50\" color=\"1x1x1x0\" ";
							break;
					}
					_strTag += string.Format("<SpriteM_{0} int=\"easeOutQuart\" {1} rot=\"0x0x0\" scale=\"{2}x1x1\" time=\"{3}\" delay=\"0\" loop=\"0\"/>"
						, nid, sf2, _TAGs[5], _TAGs[7]);
					_Ret.Add(_strTag);
					_Ret.Add(string.Format("<PreWait time=\"{0}\"/>", _TAGs[7]));
					return true;
				}
				else
				{
					if (nid < 10)
					{
						// Without a motion time, slots below 10 finish with a 0.3 s transition.
						_Ret.Add("<Trans time=\"0.3\"/>");
					}
					return true;
				}
			}
			else if (_TAGs[0] == "Face")
			{
				// Face changes only the name and add0 of an existing slot. Unlike Char, it passes
				// "null" through literally.
				string se = _TAGs[3];
				int nid = 0;
				switch (_TAGs[2])
				{
					case "L":
						nid = 0;
						break;
					case "R":
						nid = 1;
						break;
					case "C":
						nid = 2;
						break;
					default:
						nid = int.Parse(_TAGs[2]);
						break;
				}

				string _strTag = "";
				_strTag = string.Format("<Sprite_{0} ", nid);
				_strTag += string.Format("name=\"{0}\" add0=\"{1}\" ", _TAGs[1], se);
				_strTag += nid < 10 ? "/>" : "enable=\"false\" />";
				_Ret.Add(_strTag);
				return true;
			}
			else if(_TAGs[0] == "CharClear")
			{
				int nid = 0;
				switch (_TAGs[1])
				{
					case "L":
						nid = 0;
						break;
					case "R":
						nid = 1;
						break;
					case "C":
						nid = 2;
						break;
					default:
						nid = int.Parse(_TAGs[1]);
						break;
				}

				string _strTag = "";
				_strTag = string.Format("<Sprite_{0} ", nid);
				// Blanks name, file and face and disables the slot.
				_strTag += "name=\"\" file=\"\" add0=\"\" enable=\"false\" />";
				_Ret.Add(_strTag);
				return true;
			}
			else if(_TAGs[0] == "Shade")
			{
				int nid = 0;
				switch (_TAGs[1])
				{
					case "L":
						nid = 0;
						break;
					case "R":
						nid = 1;
						break;
					case "C":
						nid = 2;
						break;
					default:
						nid = int.Parse(_TAGs[1]);
						break;
				}

				string _strTag = "";
				_strTag = string.Format("<Sprite_{0} ",nid);
				// Dims the slot to 70% grey while keeping it opaque.
				_strTag += "color=\"0.7x0.7x0.7x1\" />";
				_Ret.Add(_strTag);
				return true;
			}
			else if(_TAGs[0] == "Shake")
			{
				int nid = 0;
				switch (_TAGs[1])
				{
					case "L":
						nid = 0;
						break;
					case "R":
						nid = 1;
						break;
					case "C":
						nid = 2;
						break;
					default:
						nid = int.Parse(_TAGs[1]);
						break;
				}

				// Field 2 is the shake offset and field 3 its time.
				string s = string.Format("<SpriteM_{0} int=\"shake\" pos=\"{1}\" rot=\"0x0x0\" scale=\"1x1x1\" time=\"{2}\" delay=\"0\" loop=\"0\"/>"
					, nid, _TAGs[2], _TAGs[3]);
				_Ret.Add(s);
				return true;
			}
			else if(_TAGs[0] == "Move")
			{
				int nid = 0;
				switch (_TAGs[2])
				{
					case "L":
						nid = 0;
						break;
					case "R":
						nid = 1;
						break;
					case "C":
						nid = 2;
						break;
					default:
						nid = int.Parse(_TAGs[2]);
						break;
				}

				string sf2 = "";
				string sf3 = "";

				// Field 1 picks "in" or "out". sf3 is the pose written at once and sf2 the pose
				// given to the easeOutQuart motion. For "in" on L, the sprite is set to x -400
				// opaque and the motion gets x -550 transparent; "out" swaps the two. Any other
				// direction, or a numeric slot, leaves both empty.
				if (_TAGs[1] == "in")
				{
					switch (_TAGs[2])
					{
						case "L":
							sf2 = "pos=\"-550x0x0\" color=\"1x1x1x0\" ";
							sf3 = "pos=\"-400x0x0\" color=\"1x1x1x1\" ";
							break;
						case "R":
							sf2 = "pos=\"550x0x0\" color=\"1x1x1x0\" ";
							sf3 = "pos=\"400x0x0\" color=\"1x1x1x1\" ";
							break;
						case "C":
							sf2 = "pos=\"150x0x0\" color=\"1x1x1x0\" ";
							sf3 = "pos=\"0x0x0\" color=\"1x1x1x1\" ";
							break;
					}
				}
				else if (_TAGs[1] == "out")
				{
					switch (_TAGs[2])
					{
						case "L":
							sf2 = "pos=\"-400x0x0\" color=\"1x1x1x1\" ";
							sf3 = "pos=\"-550x0x0\" color=\"1x1x1x0\" ";
							break;
						case "R":
							sf2 = "pos=\"400x0x0\" color =\"1x1x1x1\" ";
							sf3 = "pos=\"550x0x0\" color=\"1x1x1x0\" ";
							break;
						case "C":
							sf2 = "pos=\"0x0x0\" color =\"1x1x1x1\" ";
							sf3 = "pos=\"150x0x0\" color=\"1x1x1x0\" ";
							break;
					}
				}
				// Both tags go into a single list entry; scale comes from field 3 and time from
				// field 4.
				string s = string.Format("<Sprite_{0} {1}/>", nid,sf3);
				s += string.Format("<SpriteM_{0} int=\"easeOutQuart\" {1} rot=\"0x0x0\" scale=\"{2}x1x1\" time=\"{3}\" delay=\"0\" loop=\"0\"/>"
					, nid, sf2, _TAGs[3], _TAGs[4]);
				_Ret.Add(s);
				return true;
			}
			else if (_TAGs[0] == "CharFree")
			{
				int nid = 0;
				switch (_TAGs[2])
				{
					case "L":
						nid = 0;
						break;
					case "R":
						nid = 1;
						break;
					case "C":
						nid = 2;
						break;
					default:
						nid = int.Parse(_TAGs[2]);
						break;
				}
				if (nid < 9)
				{
					_Ret.Add(string.Format("<SpriteClear_{0}/>", nid));
				}
				string sf = "";
				if (_TAGs[3] != "null")
				{
					sf = _TAGs[3];
				}
				string se = "";
				if (_TAGs[4] != "noface" && _TAGs[4] != "null")
				{
					se = _TAGs[4];
				}

				string sname = _TAGs[1] == "null" ? "" : _TAGs[1];
				string _strTag = "";
				_strTag = string.Format("<Sprite_{0} ", nid);
				_strTag += string.Format("name=\"{0}\" file=\"{1}\" add0=\"{2}\" ", sname, sf, se);
				// Like Char, but position, x scale and alpha come straight from fields 5, 6 and 7,
				// with no defaults and no motion option.
				_strTag += string.Format("pos=\"{0}\" rot=\"0x0x0\" scale=\"{1}x1x1\" color=\"1x1x1x{2}\" ", _TAGs[5], _TAGs[6], _TAGs[7]);
				switch (_TAGs[2])
				{
					case "L":
						_strTag += "abs=\"3\" ";
						break;
					case "R":
						_strTag += "abs=\"2\" ";
						break;
					case "C":
						_strTag += "abs=\"1\" ";
						break;
				}
				_strTag += nid < 10 ? "/>" : "enable=\"false\" />";
				_Ret.Add(_strTag);

				if (nid < 10)
				{
					_Ret.Add("<Trans time=\"0.3\"/>");
				}

				return true;
			}
			else if (_TAGs[0] == "MoveFree")
			{
				int nid = 0;
				switch (_TAGs[1])
				{
					case "L":
						nid = 0;
						break;
					case "R":
						nid = 1;
						break;
					case "C":
						nid = 2;
						break;
					default:
						nid = int.Parse(_TAGs[1]);
						break;
				}

				// MoveFree lets the script name the easing in field 2, followed by pos, x scale,
				// alpha and time.
				string s = string.Format("<SpriteM_{0} int=\"{1}\" pos=\"{2}\" rot=\"0x0x0\" scale=\"{3}x1x1\" color=\"1x1x1x{4}\" time=\"{5}\" delay=\"0\" loop=\"0\"/>"
					, nid, _TAGs[2], _TAGs[3], _TAGs[4], _TAGs[5], _TAGs[6]);
				_Ret.Add(s);
				return true;
			}
			// Unrecognised tag names add nothing.
			return false;
		}
	}
}
