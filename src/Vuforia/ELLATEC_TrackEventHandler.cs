/*
 * Bridges Vuforia image tracking to the scene. Start registers this component with the
 * TrackableBehaviour on the same object, and Vuforia then reports every status change. Detected,
 * tracked or extended-tracked states count as found; any other state counts as lost. Found and
 * lost both notify SysMgr, send Found or Lost to direct children, and switch every renderer and
 * collider beneath this object on or off.
 */
using UnityEngine;

namespace Vuforia {
    public class ELLATEC_TrackEventHandler : MonoBehaviour, ITrackableEventHandler {
        private TrackableBehaviour mTrackableBehaviour;
        
        void Start ()
        {
            mTrackableBehaviour = GetComponent<TrackableBehaviour>();
            // Without a TrackableBehaviour nothing registers, and no tracking events ever arrive.
            if (mTrackableBehaviour)
                mTrackableBehaviour.RegisterTrackableEventHandler(this);
        }
        
        public void OnTrackableStateChanged (TrackableBehaviour.Status previousStatus, TrackableBehaviour.Status newStatus)
        {
            // Extended tracking counts as found, so the content stays visible while the target is
            // followed without direct sight. NOT_FOUND and the other states go to OnTrackingLost.
            if (newStatus == TrackableBehaviour.Status.DETECTED ||
                newStatus == TrackableBehaviour.Status.TRACKED ||
                newStatus == TrackableBehaviour.Status.EXTENDED_TRACKED) {
                OnTrackingFound();
            }
            else {
                OnTrackingLost();
            }
        }
        
        void OnTrackingFound ()
        {
            // SysMgr is told that tracking was found before it receives the target's name.
            SysMgr.instance.TrackingFound();
            SysMgr.instance.TrackingName(mTrackableBehaviour.TrackableName);

            // Only direct children get the message. DontRequireReceiver lets children without a
            // Found handler pass quietly.
            foreach (Transform child in transform)
                child.gameObject.SendMessage("Found", SendMessageOptions.DontRequireReceiver);
            
            // Passing true includes inactive objects, so renderers and colliders under inactive
            // children are switched too.
            Renderer[] rendererComponents = GetComponentsInChildren<Renderer>(true);
            Collider[] colliderComponents = GetComponentsInChildren<Collider>(true);
            
            foreach (Renderer component in rendererComponents) {
                component.enabled = true;
            }
            
            foreach (Collider component in colliderComponents) {
                component.enabled = true;
            }
            
            Debug.Log("Trackable " + mTrackableBehaviour.TrackableName + " found");
        }
        
        void OnTrackingLost ()
        {
            // The lost path mirrors the found path. It notifies SysMgr, messages direct children,
            // then disables every renderer and collider beneath this object, including inactive
            // ones, so hidden content can't receive hits.
            SysMgr.instance.TrackingLost();

            foreach (Transform child in transform)
                child.gameObject.SendMessage("Lost", SendMessageOptions.DontRequireReceiver);

            Renderer[] rendererComponents = GetComponentsInChildren<Renderer>(true);
            Collider[] colliderComponents = GetComponentsInChildren<Collider>(true);
            
            // Disable rendering:
            foreach (Renderer component in rendererComponents) {
                component.enabled = false;
            }
            
            // Disable colliders:
            foreach (Collider component in colliderComponents) {
                component.enabled = false;
            }
            
        }
    }
}
