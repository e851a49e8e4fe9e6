/*
 * Bakes child marker objects into position data, in the editor as well as in play mode. When
 * isUpdate is set, the positions of children named regHex become m_mmHexArrayVector3 and the
 * townHex child's position becomes m_mmTown_pos, and the markers are destroyed.
 */
using UnityEngine;

[ExecuteInEditMode]
public class HexVector3Array : MonoBehaviour
{
    public Vector3[] m_mmHexArrayVector3;
    public Vector3 m_mmTown_pos;

    /// <summary>
    /// Acts as a one-shot trigger and is cleared as soon as Update handles it.
    /// </summary>
    public bool isUpdate;   
    
    void Update()
    {
        if (isUpdate)
        {
            isUpdate = false;
            int regHexCount = 0;
            // Sized to all children because only some will be "regHex" markers. Only the first
            // regHexCount entries are used.
            GameObject[] regHexMarkers = new GameObject[transform.childCount];
            GameObject town = null;

            foreach (Transform t in transform)
            {
                if (t.name == "regHex")
                {
                    regHexMarkers[regHexCount] = t.transform.gameObject;
                    regHexCount++;
                }
                else if (t.name == "townHex")
                {
                    m_mmTown_pos = t.localPosition;
                    town = t.gameObject;
                }
            }
            // The town marker is destroyed after the loop so the children being iterated are not
            // changed; DestroyImmediate is used because the code also runs in edit mode.
            if (town != null) DestroyImmediate(town);

            // With no regHex markers the old array is kept, but the town position has already been
            // updated and its marker removed.
            if (regHexCount == 0)
            {
                Debug.Log("No hex targets!");
                return;
            }

            m_mmHexArrayVector3 = new Vector3[regHexCount];

            for (int j = 0; j < regHexCount; j++)
            {
                m_mmHexArrayVector3[j] = regHexMarkers[j].transform.localPosition;
                // Array order follows child order, but HexInfo matches entries by position, so the
                // order does not matter.
                DestroyImmediate(regHexMarkers[j]);
            }
            Debug.Log("Vector3 array created!");
        }
    }
}
