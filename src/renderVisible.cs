/*
 * A component with no behaviour beyond an empty Main method.
 */
using UnityEngine;
using System;

[Serializable]
public class renderVisible : MonoBehaviour
{
    public virtual void Main()
    {
    }
}
