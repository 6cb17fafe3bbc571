/*
 * Start spawns NumberOfNPC text objects, all at the world origin and all showing a yellow "@" at
 * font size 96. SpawnType 0 builds each one with a TextMeshPro component; any other value uses the
 * legacy TextMesh with TheFont, so TheFont must be assigned in that case.
 */
using UnityEngine;

namespace TMPro.Examples
{
    public class Benchmark03 : MonoBehaviour
    {
        public int SpawnType;
        public int NumberOfNPC = 12;
        public Font TheFont;

        void Awake()
        {
        }

        // Start is called before the first frame update
        void Start()
        {
            for (int i = 0; i < NumberOfNPC; i++)
            {

                // SpawnType is checked on every pass of the loop, but nothing changes it during
                // Start, so all NumberOfNPC objects are of one kind.
                if (SpawnType == 0)
                {
                    // Spawn TextMeshPro Text //
                    GameObject go;
                    go = new GameObject();
                    go.transform.position = new Vector3(0, 0, 0);

                    TextMeshPro textMeshPro;

                    textMeshPro = go.AddComponent<TextMeshPro>();
                    textMeshPro.alignment = TextAlignmentOptions.Center;
                    textMeshPro.fontSize = 96;
                    textMeshPro.text = "@";

                    textMeshPro.color = new Color32(255, 255, 0, 255);
                }
                else
                {
                    GameObject go;
                    go = new GameObject();
                    go.transform.position = new Vector3(0, 0, 0);

                    TextMesh textMesh;

                    textMesh = go.AddComponent<TextMesh>();
                    // The renderer's material is taken from the font so that the mesh draws with
                    // that font's own glyph texture.
                    textMesh.GetComponent<Renderer>().sharedMaterial = TheFont.material;
                    textMesh.font = TheFont;
                    textMesh.anchor = TextAnchor.MiddleCenter;
                    textMesh.fontSize = 96;

                    textMesh.color = new Color32(255, 255, 0, 255);
                    textMesh.text = "@";
                }
            }
        }
        
    }
}
