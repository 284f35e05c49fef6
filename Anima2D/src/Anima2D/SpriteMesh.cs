/*
 * Stores a sprite and a mesh as a serialized asset with a hidden version number, and exposes both
 * read-only.
 */
using UnityEngine;
using UnityEngine.Serialization;

namespace Anima2D
{
    public class SpriteMesh : ScriptableObject
    {
        public const int api_version = 4;

        [SerializeField, HideInInspector]
        private int m_ApiVersion;
        /// <summary>
        /// FormerlySerializedAs lets data saved under the old field name "sprite" load into this
        /// field.
        /// </summary>
        [SerializeField, FormerlySerializedAs("sprite")]
        private Sprite m_Sprite;

        [SerializeField]
        private Mesh m_SharedMesh;

        public Sprite sprite { get { return m_Sprite; } }
        public Mesh sharedMesh { get { return m_SharedMesh; } }

    }
}
