/*
 * Awake makes a MyClass through the generic Test<T>, which uses Activator.CreateInstance, and
 * calls its empty Reg. Update and CoroutineUpdate are empty.
 */
using System;
using UnityEngine;

public class _TestILR {
	public void Awake () {
		Test<MyClass>();
	}

	void Test<T>() where T : MyClass
	{
		var obj = Activator.CreateInstance(typeof (T)) as T;
		obj.Reg();
	}
	
	public void Update () {
		
	}

	public void CoroutineUpdate()
	{
		
	}

    public class MyClass
    {
        public void Reg()
        {
        }
    }

	
}
