/*
 * Fills the mission detail panel from a mission record and empties it again. SetData copies text
 * and reward values, loads the images, and lays out the special rewards for the current
 * difficulty. Both a null record and Awake go through Clear, which blanks the same fields and
 * hides the special slots.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using CoreSystem;
using CoreSystem.Expander;
using DataSet;

namespace MissionScene
{
	public class MissionInfoHandler : CoreMonoBehaviour
	{
		[SerializeField,SetComponent("platetop/imageback/image")]
			Image _image;
		[SerializeField,SetComponent("platetop/nameback/name"),HideInInspector]
			ValueControl _name;
		[SerializeField,SetComponent("platetop/back/comments")]
			ValueControl _comments;
		[SerializeField,SetComponent("platetop/commentsback")]
		Image _commentsback;
		[SerializeField,SetComponent("platetop/face")]
		Image _face;
		[SerializeField,SetComponent("plate/reward{0}",4)]
		ValueControl[] _reward;
		[SerializeField,SetComponent("plate/special{0}",5)]
		ValueControl[] _special;
		[SerializeField,SetComponent("plate/challenge")]
		ValueControl _challenge;
		[SerializeField,SetComponent("plate/winConditions")]
		ValueControl _winConditions;
		[SerializeField,SetComponent("plate/loseConditions")]
		ValueControl _loseConditions;
		[SerializeField,SetComponent("plate/spConditions")]
		ValueControl _spConditions;
		[SerializeField,SetComponent("platetop/nameback/cate")]
			Image _cate;
		[SerializeField]
		MissionListCatesImageObject _cates;
		[SerializeField,SetComponent("plate/limit")]
			ValueControl _limit;
		void Awake()
		{
			Clear();
		}

		void Start()
		{
		}

		void Update()
		{
		}


		public void SetData( MissionDataSet m )
		{
			if( m != null )
			{
				if(!m.missionFace.IsEmpty())
				{
					// This path uses the bundle that MissionControl mounts when it opens.
					var path = "missionimage@"+System.String.Format("{0}", m.image);
					_image.sprite = AssetLoad.Load<Sprite>(path);
					_image.enabled = true;
				}
				else
				{
					_image.enabled = false;
				}
				if(!m.missionFace.IsEmpty())
				{
					// The face sprite comes through AssetLoad.Resource, and the comment backing is
					// shown or hidden together with it.
					var path = "td17_chip_face_square_L:"+System.String.Format("{0}", m.missionFace);
					_face.sprite = AssetLoad.Resource<Sprite>(path);
					_face.enabled = true;
					_commentsback.enabled = true;
				}
				else
				{
					_face.enabled = false;
					_commentsback.enabled = false;
				}
				_cate.sprite = _cates.sprites[m.category];
				_cate.enabled = true;
				_name.text = m.name;
				_comments.text = m.comments;
				// Only the first four resource values are shown.
				_reward[0].value1 = m.reward.resource[0];
				_reward[1].value1 = m.reward.resource[1];
				_reward[2].value1 = m.reward.resource[2];
				_reward[3].value1 = m.reward.resource[3];
				_challenge.text = m.challenge;
				_winConditions.text = m.winConditions;
				_loseConditions.text = m.loseConditions;
				_spConditions.text = m.spConditions;
				// All five slots are hidden first so that slots from a previously shown mission do
				// not linger.
				for( int i=0;i<5;i++)
				{
					_special[i].gameObject.SetActive(false);
				}
				var special = m.reward.special[UserDataSet.Save.gameData.difficulty];
				if(!special.IsEmpty())
				{
					// The text is read in pairs: each even entry is an item key and the entry
					// after it is a count, with slot i using pair i. For example, "a-1;3;b-2;5"
					// fills slot 0 with a-1 and 3, and slot 1 with b-2 and 5. An empty key leaves
					// its slot hidden.
					var c = special.Split(';');
					for( int i=0,j=0;i<5;i++ )
					{
						if( j<c.Length && !c[j].IsEmpty())
						{
							// The sprite path joins the part of the key before its first '-' with
							// the full key.
							var path = "itemresource@"+System.String.Format("{0}:{1}",c[j].Split('-')[0],c[j]);

							_special[i].targetImage.sprite = AssetLoad.Load<Sprite>(path);
							_special[i].value1 = int.Parse(c[j+1]);
							_special[i].gameObject.SetActive(true);
						}
						j+=2;
					}
				}
				_limit.text = GetLimitStr( m.limit, m.advanceLimit );
			}
			else
			{
				Clear();
			}
		}
		/// <summary>
		/// Images are only disabled here; their sprites are kept.
		/// </summary>
		void Clear()
		{
			_image.enabled = false;
			_face.enabled = false;
			_commentsback.enabled = false;
			_cate.enabled = false;
			_name.text = "";
			_comments.text = "";
			_reward[0].value1 = 0;
			_reward[1].value1 = 0;
			_reward[2].value1 = 0;
			_reward[3].value1 = 0;
			_limit.text = "";
			_challenge .text = "";
			_winConditions.text = "";
			_loseConditions.text = "";
			_spConditions.text = "";
			for( int i=0;i<5;i++)
			{
				_special[i].gameObject.SetActive(false);
			}
		}
		/// <summary>
		/// Example: 3 gives "3章終了", -1 returns ad, and 0 gives the fixed no-deadline text.
		/// </summary>
		public string GetLimitStr( int ix, string ad )
		{
			switch( ix )
			{
				default: return $"{ix}章終了";
				case -1: return ad;
				case 0: return $"期限無し";
			}
		}
	}
}
