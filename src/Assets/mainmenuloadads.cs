/*
 * Declares an empty behaviour that holds no state and does nothing.
 */
using UnityEngine;

public class mainmenuloadads : MonoBehaviour {

}
