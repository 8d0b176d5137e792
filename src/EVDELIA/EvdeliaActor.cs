/*
 * Holds the asset an actor plays and reports, through two events, when that asset changes and when
 * the actor is destroyed; each OnEnable calls the overridable Initialize, which does nothing in
 * this class.
 */
using System;
using UnityEngine;

namespace EVDELIA
{
    /// <summary>
    /// The actor that plays an asset.
    /// </summary>
    [ExecuteInEditMode]
    public class EvdeliaActor : MonoBehaviour
    {
        public event Action<EvdeliaAsset> onEvdeliaAssetChanged;
        public event Action<EvdeliaActor> onDestroy;

        private EvdeliaAsset evdeliaAsset;

        protected void OnEnable()
        {
            Initialize();
        }

        public virtual void Initialize()
        {
        }

        public EvdeliaAsset GetAsset()
        {
            return evdeliaAsset;
        }

        public void SetAsset(EvdeliaAsset asset)
        {
            // Setting the same asset again raises no event, so listeners hear only about real
            // changes.
            if (asset == evdeliaAsset)
                return;

            evdeliaAsset = asset;
            if (onEvdeliaAssetChanged != null)
                onEvdeliaAssetChanged(asset);
        }

        public virtual string GetPathToData()
        {
            // An actor with no asset gives an empty path, never null.
            return evdeliaAsset != null ? evdeliaAsset.pathToData : string.Empty;
        }

        protected void OnDestroy()
        {
            if (onDestroy != null)
                onDestroy(this);
        }
    }
}
