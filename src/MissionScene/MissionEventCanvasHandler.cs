/*
 * Holds a path-bound reference to the quest title control and has no behaviour.
 */
using CoreSystem;
using CoreSystem.Expander;
using DG.Tweening;
using UnityEngine;

namespace MissionScene
{
	public class MissionEventCanvasHandler : ComponentsBase
	{
		[SerializeField,SetComponent("QuestTitle")]
			ValueControl _questTitle;
		void Awake()
		{
		}

		void Start()
		{
		}

		void Update()
		{
		}
	}
}
