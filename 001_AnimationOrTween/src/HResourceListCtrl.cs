/*
 * Owns a list of GameObjects, created in Awake and emptied and dropped when this component is
 * destroyed.
 */
using UnityEngine;
using System.Collections.Generic;

public class HResourceListCtrl : MonoBehaviour {
    public  List<GameObject> ResourceList;

    void Awake() {
        ResourceList = new List<GameObject>();
    }

    // Update is called once per frame
    void Update () {
	
	}


    void OnDestroy()
    {
        ResourceList.Clear();
        ResourceList = null;
    }
}
