/*
 * On Awake, uses reflection to find the instance methods declared on this object's runtime type,
 * private ones first and then public ones. It calls each method marked FactorySetter. The marked
 * method shown logs a message and installs a new VuforiaBehaviourComponentFactory as
 * BehaviourComponentFactory.Instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

namespace Vuforia
{
    public class ComponentFactoryStarterBehaviour : MonoBehaviour
    {
        private void Awake()
        {
            // DeclaredOnly excludes inherited methods, so only methods declared on the runtime
            // type itself are scanned.
            var methods = (from method in GetType().GetMethods(BindingFlags.Instance | BindingFlags.DeclaredOnly | BindingFlags.NonPublic) select method).ToList();
           methods.AddRange((from method in GetType().GetMethods(BindingFlags.Instance | BindingFlags.DeclaredOnly | BindingFlags.Public) select method).ToList());
            foreach (var method in methods)
            {
                foreach (var attribute in method.GetCustomAttributes(true))
                {
                    if (attribute is FactorySetter)
                    {
                        // The method must take no parameters and return void, or CreateDelegate
                        // throws instead of returning a delegate.
                        var action = Delegate.CreateDelegate(typeof(Action), this, method) as Action;
                        if (action != null)
                        {
                            action();
                        }
                    }
                }
            }

        }

        [FactorySetter]
        private void SetBehaviourComponentFactory()
        {
            Debug.Log("Setting BehaviourComponentFactory");
            BehaviourComponentFactory.Instance = new VuforiaBehaviourComponentFactory();
        }
    }
}
