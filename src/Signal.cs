using UnityEngine;

/// <summary>
/// A button's handler: the object that holds it and the handler's name.
/// </summary>
public class Signal {

	public GameObject target;
	public string method;

	public Signal(GameObject target, string method)
	{
		this.target = target;
		this.method = method;
	}

	public void Invoke()
	{
		target.SendMessage(method);
	}
}

/// <summary>
/// Marks the methods that a Signal runs.
/// </summary>
[System.AttributeUsage(System.AttributeTargets.Method)]
public class SignalAttribute : System.Attribute {
}
