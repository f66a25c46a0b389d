/*
 * Declares a component class with no members of its own.
 */
using UnityEngine;
using ChartboostSDK;

public class SocialController : MonoBehaviour {

}
