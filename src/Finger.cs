using UnityEngine;
using System.Collections;

/// <summary>
/// Per-touch record: the Touch, a moved flag and a reusable collider list.
/// </summary>
public class Finger {
    public Touch touch;
    public bool  moved;
    // Use an arraylist for collider references to avoid allocating garbage
    public ArrayList colliders = new ArrayList();
}
