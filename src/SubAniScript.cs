using UnityEngine;

public class SubAniScript : MonoBehaviour {
    // Use this for initialization
    void Start() {

    }

    // Update is called once per frame
    void Update() {
        // Destroys the parent once this object has fallen 0.4 units below the parent's y.
        if (transform.position.y <= -0.4f + transform.parent.transform.position.y)
            Destroy(transform.parent.gameObject);
    }

    /// <summary>
    /// Animation event that removes only this object.
    /// </summary>
    public void EndSub() {
        Destroy(transform.gameObject);
    }
}
