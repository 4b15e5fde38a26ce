using UnityEngine;

namespace Vuforia
{
    /// <summary>
    /// Enables cloud recognition in the scene.
    /// </summary>
    public class CloudRecoBehaviour : CloudRecoAbstractBehaviour
    {
    }
}
