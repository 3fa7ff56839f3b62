using CoreSystem;
using DataSet;
using UnityEngine;

namespace MapScene
{
    /// <summary>
    /// A map location of the second kind (MapTarget2Handler): its town ("town") and unit figures
    /// ("units_0".."units_2"), and the scene parts it reports to.
    /// </summary>
    public abstract class MapTargetHandlerBase : CoreMonoBehaviour
    {
        public MapData mapData;

        [SetComponent("town")]
        public TargetTownHandler towns;

        [SetComponent("units_{0}", 3)]
        public TargetMotionHandler[] targets;

        public Camera maincamera;

        protected TargetHandler targetHandler;

        [SerializeField] protected TargetDrawer _targetDrawer;
        [SerializeField] protected MapMove2Handler _mapMoveHandler;
        [SerializeField] protected MapSceneControl _mapSceneControl;

        public abstract void SetMap(MapData m);

        public abstract void SetInputEbabled(bool b);

        public abstract void UnitUpdateStandby();

        public abstract void OnPosUpdate();

        public abstract void UpdateSelect(UIMapData da);

        public abstract void OnSelectTown();
    }
}
