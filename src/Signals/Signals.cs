/*
 * Empty MonoBehaviour with no fields or methods; attaching it does nothing.
 */
using TMPro;
using UnityEngine;

namespace Signals
{
    public class Signals : MonoBehaviour
    {
    }
}
