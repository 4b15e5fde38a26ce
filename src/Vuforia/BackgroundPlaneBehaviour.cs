using UnityEngine;

namespace Vuforia
{
    /// <summary>
    /// The background plane renders the video background onto a virtual quad, that is placed on top of the camera.
    /// </summary>
    public class BackgroundPlaneBehaviour : BackgroundPlaneAbstractBehaviour
    {
    }
}
