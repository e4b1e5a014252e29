using UnityEngine;

/// <summary>
/// A respawning stone: each copy makes a new one at 8 s and destroys itself at 10.2 s.
/// </summary>
public class StoneTrap : MonoBehaviour {
	private Vector3 spawnPosition;
	// Use this for initialization
	void Start () {
        // Start runs after Awake, but before the 8 s Invoke fires, so the spawn point is set by
        // then.
        spawnPosition = transform.localPosition;
	}

    void Awake()
    {
        Invoke("Create", 8f);
        Destroy(gameObject, 10.2f);
    }

    void Create()
    {
        GameObject stone = Instantiate(gameObject,transform.parent);
        stone.transform.localPosition = spawnPosition;
    }
	// Update is called once per frame
	void Update () {
	
	}
}
