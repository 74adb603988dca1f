/*
 * Declares CurvyUpdateMethod, which names Unity's three update loops: Update, LateUpdate and
 * FixedUpdate.
 */
using UnityEngine;
using UnityEngine.Events;

namespace FluffyUnderware.Curvy
{
    public enum CurvyUpdateMethod
    {
        Update,
        LateUpdate,
        FixedUpdate
    }

}
