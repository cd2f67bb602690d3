/*
 * Wraps a Transform for classes that are not components. SetVisible toggles its GameObject and
 * throws when the transform is null.
 */
using System;
using UnityEngine;

public abstract class MonoClass {
	public Transform transform;
    
	public virtual void OnCreateMono() {
        
    }
    
	protected MonoClass(Transform trans) {
		transform = trans;
	}

	public void SetVisible(bool visible) {
		if (transform == null) {
			throw new Exception("ListItemRoot is null!");
		}
		transform.gameObject.SetActive(visible);
	}
}
