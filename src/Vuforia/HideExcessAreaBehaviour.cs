/*
 * Concrete Vuforia component that hides excess area, with all of its behaviour inherited from
 * HideExcessAreaAbstractBehaviour.
 */
using UnityEngine;

namespace Vuforia
{
    public class HideExcessAreaBehaviour : HideExcessAreaAbstractBehaviour
    {
    }
}
