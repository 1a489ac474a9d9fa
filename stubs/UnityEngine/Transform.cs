// Stands in for Unity's Transform: a position kept relative to the parent (translation only), a
// rotation of its own, the parent and the children. It is not Unity's code.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        [SerializeField] Vector3 localPosition;
        [SerializeField] Quaternion localRotation = Quaternion.identity;
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 position
        {
            get => parentTransform is null ? localPosition : parentTransform.position + localPosition;
            set => localPosition = parentTransform is null ? value : value - parentTransform.position;
        }

        public Quaternion rotation { get => localRotation; set => localRotation = value; }

        public Vector3 up => rotation * Vector3.up;

        /// <summary>
        /// Keeps the world position. With no parent the object is a root of the active scene.
        /// </summary>
        public Transform parent
        {
            get => parentTransform;
            set
            {
                Vector3 world = position;
                gameObject.Detach();
                parentTransform = value;
                if (value is null)
                {
                    gameObject.roots = EngineHost.sceneRoots;
                    gameObject.roots.Add(gameObject);
                }
                else
                    value.children.Add(this);
                position = world;
            }
        }

        public int childCount => children.Count;

        public Transform GetChild(int index) => children[index];

        public void Translate(Vector3 translation) => position = position + rotation * translation;

        public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();
    }
}
