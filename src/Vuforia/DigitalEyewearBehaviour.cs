/*
 * Adds a lazily resolved static Instance to DigitalEyewearAbstractBehaviour. The first read
 * searches the scene with FindObjectOfType and caches the result.
 */
using UnityEngine;

namespace Vuforia
{
    public class DigitalEyewearBehaviour : DigitalEyewearAbstractBehaviour
    {    
        /// <summary>
        /// access to the internal singleton instance of DigitalEyewearBehaviour
        /// </summary>
        private static DigitalEyewearBehaviour mDigitalEyewearBehaviour = null;
        public static DigitalEyewearBehaviour Instance
        {
            get
            {
                // Unity's null check is also true for a destroyed object. A missing or destroyed
                // instance therefore causes a fresh search on each read until one is found.
                if (mDigitalEyewearBehaviour == null)
                {
                    mDigitalEyewearBehaviour = FindObjectOfType<DigitalEyewearBehaviour>();
                }

                return mDigitalEyewearBehaviour;
            }
        }

    }
}
