/*
 * Adds a town edit component and a number sprite field to the unit-group handler, with empty Unity
 * callbacks.
 */
using CoreSystem;
using DataSet;
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;

namespace MapScene
{
	public class MapTarget2EditHandler : MapTarget2Handler
	{
		[SetComponent("town")]
		public TargetTown2EditHandler townsEdit;
		[SerializeField] public NumberSprite numberSprite;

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
