/*
 * Declares an empty class that holds no fields or methods.
 */
using UnityEngine;

using UnityEngine.SocialPlatforms;

using UnityEngine.SceneManagement;

public class GeneralSharingiOSBridge {

}
