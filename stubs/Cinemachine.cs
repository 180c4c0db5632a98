// Stand-in for the Cinemachine package: a virtual camera that the scripts show or hide.
using UnityEngine;

namespace Cinemachine
{
    public class CinemachineVirtualCamera : Behaviour
    {
    }
}
