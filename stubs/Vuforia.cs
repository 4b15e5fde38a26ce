// Stand-in for the Vuforia AR package: trackables that keep their name and status and tell their
// registered handlers when the tracker (the host) reports a change; the AR camera and cloud scanner
// behaviours, which say when they are switched on and off; the abstract behaviours the project's
// src/Vuforia classes extend; and the component factory those classes set. Own code.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Vuforia
{
	public interface ITrackableEventHandler
	{
		void OnTrackableStateChanged(TrackableBehaviour.Status previousStatus, TrackableBehaviour.Status newStatus);
	}

	public abstract class TrackableBehaviour : MonoBehaviour
	{
		public enum Status { NOT_FOUND = -1, UNKNOWN = 0, UNDEFINED = 1, DETECTED = 2, TRACKED = 3, EXTENDED_TRACKED = 4 }

		public string mTrackableName = "";
		List<ITrackableEventHandler> handlers = new List<ITrackableEventHandler>();

		public string TrackableName { get { return mTrackableName; } }
		public Status CurrentStatus { get; private set; } = Status.UNKNOWN;

		public void RegisterTrackableEventHandler(ITrackableEventHandler handler) { handlers.Add(handler); }
		public bool UnregisterTrackableEventHandler(ITrackableEventHandler handler) { return handlers.Remove(handler); }

		/// <summary>Host: the tracker reports this target's status; every handler hears of a change.</summary>
		public void OnTrackerUpdate(Status newStatus)
		{
			Status previous = CurrentStatus;
			if (newStatus == previous) return;
			CurrentStatus = newStatus;
			foreach (ITrackableEventHandler h in handlers.ToList()) h.OnTrackableStateChanged(previous, newStatus);
		}
	}

	public abstract class DataSetTrackableBehaviour : TrackableBehaviour { }
	public abstract class ImageTargetAbstractBehaviour : DataSetTrackableBehaviour { }
	public abstract class CylinderTargetAbstractBehaviour : DataSetTrackableBehaviour { }

	/// <summary>A behaviour of the AR pipeline that says when it is switched on and off.</summary>
	public abstract class ARStageBehaviour : MonoBehaviour
	{
		protected abstract string Stage { get; }
		void OnEnable() { Debug.Log("[vuforia] " + Stage + " on"); }
		void OnDisable() { Debug.Log("[vuforia] " + Stage + " off"); }
	}

	/// <summary>The AR camera, whose tracker reports each trackable not yet seen as not found.</summary>
	public class VuforiaBehaviour : ARStageBehaviour
	{
		protected override string Stage { get { return "AR camera"; } }

		void Update()
		{
			foreach (TrackableBehaviour t in FindAll<TrackableBehaviour>())
				if (t.gameObject.activeInHierarchy && t.CurrentStatus == TrackableBehaviour.Status.UNKNOWN) t.OnTrackerUpdate(TrackableBehaviour.Status.NOT_FOUND);
		}
	}
	public abstract class CloudRecoAbstractBehaviour : ARStageBehaviour { protected override string Stage { get { return "scanner"; } } }
	public abstract class BackgroundPlaneAbstractBehaviour : ARStageBehaviour { protected override string Stage { get { return "video background"; } } }
	public abstract class HideExcessAreaAbstractBehaviour : ARStageBehaviour { protected override string Stage { get { return "excess area mask"; } } }
	public abstract class DigitalEyewearAbstractBehaviour : ARStageBehaviour { protected override string Stage { get { return "eyewear"; } } }
	public abstract class DeviceTrackerAbstractBehaviour : ARStageBehaviour { protected override string Stage { get { return "device tracker"; } } }

	[AttributeUsage(AttributeTargets.Method)]
	public class FactorySetter : Attribute { }

	public interface IBehaviourComponentFactory
	{
		ImageTargetAbstractBehaviour AddImageTargetBehaviour(GameObject gameObject);
	}

	public static class BehaviourComponentFactory
	{
		public static IBehaviourComponentFactory Instance { get; set; }
	}

	/// <summary>Adds the project's concrete behaviour for an abstract one (found by its base type).</summary>
	public class VuforiaBehaviourComponentFactory : IBehaviourComponentFactory
	{
		public ImageTargetAbstractBehaviour AddImageTargetBehaviour(GameObject gameObject)
		{
			Type concrete = AppDomain.CurrentDomain.GetAssemblies().SelectMany(a => a.GetTypes())
				.First(t => !t.IsAbstract && typeof(ImageTargetAbstractBehaviour).IsAssignableFrom(t));
			return (ImageTargetAbstractBehaviour)gameObject.AddComponent(concrete);
		}
	}
}
