/*
 * Serves as the base for map-scene views. It holds serialized references to a target drawer, a
 * line drawer, the main camera, a camera mover and five audio clips for subclasses to use. It also
 * declares virtual coroutine hooks for each phase of a map turn: mission start and standby, battle
 * turns, player move, attack and hold, and enemy reinforcement, attack and defeat. Every hook here
 * ends at once without waiting, so a caller can run any of them as a coroutine even when a
 * subclass does not override it.
 */
using System.Collections.Generic;
using DataSet;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using TMPro;
using DG.Tweening;
using System.Collections;
using FunUI;
using NCalc;
using OEBIF;
using CoreSystem;
using TargetMotionHandlerBase = MapScene.MapTargetHandlerBase;

namespace MapScene
{
	/// <summary>
	/// マップシーケンスの実装
	/// </summary>
	public class MapSceneViewBase : CoreMonoBehaviour
	{
		[SerializeField] protected TargetDrawer _TargetDrawer;
		[SerializeField] protected LineDrawer _LineDrawer;
		[SerializeField] protected Camera _maincamera;
		[SerializeField] protected MapMove2CameraHandler _movecamera;
		[SerializeField] protected AudioClip _MoveAudio;
		[SerializeField] protected AudioClip _Move2Audio;
		[SerializeField] protected AudioClip _EnemyReinAudio;
		[SerializeField] protected AudioClip _DeadAudio;
		[SerializeField] protected AudioClip _HeldAudio;

		virtual public IEnumerator MissionFirst(object obj) {
            yield break;
        }
		virtual public IEnumerator BattleTurnFunction() {
			yield break;
		}
		virtual public IEnumerator BattleTurnLoseFunction()
		{
			yield break;
		}
		virtual public IEnumerator MissionStandby() {
            yield break;
        }
		virtual public IEnumerator BatttleMissionFirst() {
            yield break;
        }
        virtual public IEnumerator BatttleMissionStandby() {
            yield break;
        }
        virtual public IEnumerator PlayerMove(MapData m) {
            yield break;
        }
        virtual public IEnumerator PlayerAttack(MapData m) {
            yield break;
        }
        virtual public IEnumerator PlayerHeld(MapData m) {
            yield break;
        }
		/// <summary>
		/// The clip comes in as a parameter, so the caller picks the sound for this step.
		/// </summary>
		virtual public IEnumerator FrontOpenStandby(AudioClip ac) {
            yield break;
        }
        virtual public IEnumerator EnemyTurnRein(UIMapData cu, List<UIMapData> re) {
            yield break;
        }
        virtual public IEnumerator EnemyAttack(UIMapData cu) {
            yield break;
        }
        virtual public IEnumerator EnemyHoed(UIMapData cu) {
            yield break;
        }
        virtual public IEnumerator EnemyDead(UIMapData cu) {
            yield break;
        }
	}
}
