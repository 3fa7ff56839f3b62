using UnityEngine;

namespace CoreSystem
{
    /// <summary>A data asset that GameStarter runs as its IGameStarterCallback.</summary>
    public abstract class DummyDataSetBase : ScriptableObject, IGameStarterCallback
    {
        public virtual void AwakeCallBack()
        {
        }

        public virtual void StartCallBack()
        {
        }
    }
}
