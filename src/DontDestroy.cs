/*
 * Keeps one object per tag across scene loads; a copy that finds another with its tag destroys
 * itself.
 */
using UnityEngine;

public class DontDestroy : MonoBehaviour {
    

	void Awake() {

        // The count includes this object itself.
        if (GameObject.FindGameObjectsWithTag(gameObject.tag).Length > 1)
        {
            Debug.Log("IF");
            Destroy (gameObject);
        }
        else
        {
            Debug.Log("ELSE");
            DontDestroyOnLoad (gameObject);
        }

	}
}
