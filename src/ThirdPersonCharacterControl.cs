/*
 * A component holding only a public Speed, which starts at 5.
 */
using UnityEngine;

namespace SWS {
    public class ThirdPersonCharacterControl : MonoBehaviour {
        public float Speed = 5;
    }
}
