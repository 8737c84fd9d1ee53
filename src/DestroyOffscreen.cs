/*
 * Removes its object through GameObjectUtil once it falls below the object named "Destroy
 * Offscreen", which Awake looks up once.
 */
using UnityEngine;

public class DestroyOffscreen : MonoBehaviour {

    Transform destroyerTransform;

	void Awake ()
    {
        destroyerTransform = GameObject.Find("Destroy Offscreen").transform;
	}

	void Update ()
    {
        if (transform.position.y < destroyerTransform.position.y)
            GameObjectUtil.Destroy(gameObject);
    }
}
