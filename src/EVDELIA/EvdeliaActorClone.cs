/*
 * Makes this actor mirror the asset of another plain EvdeliaActor. Binding subscribes to the
 * source's asset-change and destroy events and copies its current asset. Update also runs in the
 * editor and acts as a fallback: it rebinds when the assets differ, or looks up the actor
 * component again from the stored GameObject. Path queries are forwarded to the source, and
 * OnDestroy removes the subscriptions before the base cleanup runs.
 */
using UnityEngine;

namespace EVDELIA
{
    [ExecuteInEditMode]
    public class EvdeliaActorClone : EvdeliaActor
    {
        [SerializeField] private EvdeliaActor sourceEvdeliaActor;
        /// <summary>
        /// The GameObject is kept beside the actor reference so that Update can find the actor
        /// component again when that reference is null.
        /// </summary>
        [SerializeField] private GameObject sourceGameObject;

        public EvdeliaActor GetSourceEvdeliaActor()
        {
            return this.sourceEvdeliaActor;
        }

        public void SetSourceEvdeliaActor(EvdeliaActor target)
        {
            if (target != null)
            {
                if (target == this)
                {
                    Debug.LogWarning("EvdeliaActor_Clone cannot clone itself");
                    return;
                }

                // Exact type match, so subclasses are refused too, including other EvdeliaActorClone
                // instances; a clone can never mirror a mirror.
                if (target.GetType() != typeof(EvdeliaActor))
                {
                    Debug.LogWarning("Target object must be a " + typeof (EvdeliaActor).Name);
                    return;
                }

                this.sourceEvdeliaActor = target;
                this.sourceGameObject = target.gameObject;

                if (this.sourceEvdeliaActor != null)
                {
                    // Each handler is removed before it is added, so repeated binding from Update
                    // or Initialize never stacks duplicate subscriptions.
                    this.sourceEvdeliaActor.onEvdeliaAssetChanged -= SetAsset;
                    this.sourceEvdeliaActor.onEvdeliaAssetChanged += SetAsset;
                    
                    this.sourceEvdeliaActor.onDestroy -= DetachActor;
                    this.sourceEvdeliaActor.onDestroy += DetachActor;

                    // When the source has no asset, the clone keeps whatever asset it already
                    // holds.
                    if (this.sourceEvdeliaActor.GetAsset() != null)
                    {
                        SetAsset(this.sourceEvdeliaActor.GetAsset());
                    }
                }
            }
            else
            {
                this.sourceEvdeliaActor = null;
                this.sourceGameObject = null;
                SetAsset(null);
            }
        }
        
        private void Update()
        {
            if (this.sourceEvdeliaActor != null)
            {
                if (sourceEvdeliaActor.GetAsset() != GetAsset())
                {
                    // Rebinding to the same source subscribes again and copies the source's
                    // current asset.
                    SetSourceEvdeliaActor(this.sourceEvdeliaActor);
                }
            }
            
            else if (this.sourceGameObject != null)
            {
                // Unity's boolean conversion treats a missing component as false, which unbinds
                // the clone and clears its asset.
                if (sourceGameObject.GetComponent (Uniforms.instance.componentnames.evdeliaActor))
                {
                    SetSourceEvdeliaActor(sourceGameObject.GetComponent (Uniforms.instance.componentnames.evdeliaActor) as EvdeliaActor);
                }
                else
                {
                    SetSourceEvdeliaActor(null);
                }
            }
        }

        private void OnDestroy()
        {
            if (this.sourceEvdeliaActor != null)
            {
                this.sourceEvdeliaActor.onEvdeliaAssetChanged -= SetAsset;
                this.sourceEvdeliaActor.onDestroy -= DetachActor;
            }
            
            base.OnDestroy();
        }

        /// <summary>
        /// Reapplies the serialized source so the event subscriptions exist again after the object
        /// loads.
        /// </summary>
        public override void Initialize()
        {
            SetSourceEvdeliaActor(sourceEvdeliaActor);
        }
        
        public override string GetPathToData()
        {
            if (this.sourceEvdeliaActor != null)
            {
                return this.sourceEvdeliaActor.GetPathToData();
            }
            return string.Empty;
        }

        /// <summary>
        /// Clears only the asset; the stored source references are left for Update to handle.
        /// </summary>
        private void DetachActor(EvdeliaActor evdeliaActor)
        {
            SetAsset(null);
        }
    }
}
