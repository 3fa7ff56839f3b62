/*
 * Post-processes a decoded view record to link the speaker's name to voice, window and face.
 * OnProcess takes a comma-separated option string in args[0] and the record in args[1]. It first
 * clears the tag of face sprites (id 10 or above) that share a tag with a character sprite. Next
 * it fills an empty window tag from the window name when that name is in the character DB, and
 * tags the voice with it. Unless options exclude them, it then sets the voice channel, window
 * image and face image and transform.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.Assertions;

namespace CoreSystem.AdvSystem
{
    /// <summary区間>
    /// 独自タグイベント
    /// </summary区間
    [XmlPostDecoderEvent]
	public class XmlTagEvent : XmlPrePostProcessBass
	{
		private string backupName = "";

		/// <summary区間>
		/// 処理のオプション指定されているかどうか
		/// </summary区間
		/// <param name="name">チェックするオプション名</param>
		/// <param name="op">オプション設定文字列</param>
		/// <returns>結果</returns>
		private bool CheckOption(string name, string op)
		{
			// Matches whole entries exactly, so "!face" is found in "a,!face" but "face" is not,
			// and surrounding spaces are not trimmed.
			string[] ss = op.Split(',');
			foreach (string s in ss)
			{
				if (s == name)
				{
					return true;
				}
			}
			return false;
		}

		public override bool OnProcess(params object[] args)
		{
			string _option = (string)args[0];
			ViewControlDataLoad _viewUserData = (ViewControlDataLoad)args[1];

			// For each sprite below id 10, only the first sprite with id 10 or more that has the
			// same tag loses it. An empty tag keeps that sprite out of the speaker lookup further
			// down.
			for (int i = 0; i < _viewUserData.mainimage.Count; i++)
			{
				ViewImageData image0 = _viewUserData.mainimage[i];
				if (image0 != null && image0.id < 10)
				{
					//キャラの顔
					//名前が同じで後が画像無しは消す。
					for (int j = 0; j < _viewUserData.mainimage.Count; j++)
					{
						ViewImageData image1 = _viewUserData.mainimage[j];
						if (image1 != null)
						{
							if (image0.tag == image1.tag && image1.id >= 10)
							{
								image1.tag = "";
								break;
							}
						}
					}
				}
			}

			// ウィンドウに名前が無い場合は同じ名前
			string Name = "";
			// ウィンドウタグと名前の書式を新規に作る
			if (!string.IsNullOrEmpty(_viewUserData.window.name)&& string.IsNullOrEmpty(_viewUserData.window.tag))
			{
				// The window name becomes the tag only when it is a character DB key; otherwise
				// Name stays as the existing tag, which may be empty.
				if (_xdb.charDB.ContainsKey(_viewUserData.window.name))
				{
					_viewUserData.window.tag = _viewUserData.window.name;
				}
			}
			Name = _viewUserData.window.tag;

			// ウィンドウタグと名前設定
			if (!string.IsNullOrEmpty(_viewUserData.audio.voice.file))
			{
				_viewUserData.audio.voice.tag = Name;
			}

			// 処理指定が有ったら
			if (CheckOption("disabled", _option))
			{
				// "disabled" returns false here, after the tag and voice links above have already
				// been applied.
				return false;
			}

			// 音声チャンネル制御    
			if (!CheckOption("!voicechannel", _option))
			{
				// Every key contained in the voice file name sets the channel, so when several
				// keys match, the last one enumerated wins.
				foreach (string key in _xdb.voicechannelDB.Keys)
				{
					if (_viewUserData.audio.voice.file != null && _viewUserData.audio.voice.file.Contains(key))
					{
						object[] chs = _xdb.voicechannelDB[key];
						// 制御
						_viewUserData.audio.voice.channel = (int)chs[0];
					}
				}
			}

			// window制御
			if (!CheckOption("!window", _option) && _viewUserData.window_enable)
			{
				//ウィンドウ制御
				if (!string.IsNullOrEmpty(Name))
				{
					_viewUserData.window.windowimage = 0;
				}
				else
				{
					_viewUserData.window.windowimage = 0;
				}
			}

			// 顔指定
			if (!CheckOption("!face", _option) && _viewUserData.window_enable)
			{
				// 反転も
				bool bFlip = false;
				ViewImageData targetImageData = null;  //  キャラデータ
				// The first sprite tagged with the speaker's name is the face source; a positive x
				// scale on it sets bFlip.
				for (int i = 0; i < _viewUserData.mainimage.Count; i++)
				{
					ViewImageData _imagedata = _viewUserData.mainimage[i];

					if (_imagedata != null && _imagedata.tag != "" && _imagedata.tag == Name)
					{
						targetImageData = _viewUserData.mainimage[i];
						bFlip = _viewUserData.mainimage[i].transform.scale.x > 0;
						break;
					}
				}

				// Manual face mode only repositions and rescales the face it already has, using
				// faceDB entries keyed by the image file name: data[0] and data[1] give the
				// position and data[2] the scale.
				if (_viewUserData.window.faceimage_enable) // 手動で顔モードなら
				{
					_viewUserData.window.face.tag = Name;

					//  座標指定を行う
					string sName = System.IO.Path.GetFileNameWithoutExtension(_viewUserData.window.face.image);
					if (_xdb.faceDB.ContainsKey(sName))
					{
						object[] data = _xdb.faceDB[sName];

						_viewUserData.window.face.transform.position.Set((float)data[0], (float)data[1], 0);
						float xflip = _viewUserData.window.face.transform.scale.x;
						if (targetImageData != null)
						{
							// With a matching sprite, the sign is +1 if its x scale is positive
							// and -1 otherwise. For example, data[2]=0.8 with bFlip false gives a
							// scale of (-0.8, 0.8, -1). Without a matching sprite, the face's
							// current x scale is used as the multiplier.
							xflip = bFlip ? 1 : -1;
						}
						_viewUserData.window.face.transform.scale.Set((float)data[2] * xflip, (float)data[2], xflip);
					}
				}
				else
				{
					// The face is cleared first, so when no sprite matches the speaker, the window
					// shows no face.
					_viewUserData.window.face.image = "";
					_viewUserData.window.face.addimage[0] = "";
					_viewUserData.window.face.addimage[1] = "";

					// キャラの顔アニメ
					if (targetImageData != null)
					{
						//  座標指定を行う
						string sName = System.IO.Path.GetFileNameWithoutExtension(targetImageData.image);
						if (_xdb.faceDB.ContainsKey(sName))
						{
							object[] data = _xdb.faceDB[sName];

							_viewUserData.window.face.transform.position.Set((float)data[0], (float)data[1], 0);
							//　反転を見る
							float xflip = bFlip ? 1 : -1;
							_viewUserData.window.face.transform.scale.Set((float)data[2] * xflip, (float)data[2], xflip);
						}
						_viewUserData.window.face.image = targetImageData.image;
						_viewUserData.window.face.addimage[0] = targetImageData.addimage[0];
						_viewUserData.window.face.addimage[1] = targetImageData.addimage[1];
						_viewUserData.window.face.tag = Name;
						// Copying the sprite's images switches the window into face mode for this
						// record.
						_viewUserData.window.faceimage_enable = true;

					}
				}
			}
			return true;
		}
	}
}
