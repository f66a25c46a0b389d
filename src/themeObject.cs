/*
 * A component whose Start, Update and Main methods all have empty bodies.
 */
using UnityEngine;
using System;

[Serializable]
public class themeObject : MonoBehaviour
{
    public virtual void Start()
    {
    }

    public virtual void Update()
    {
    }

    public virtual void Main()
    {
    }
}
