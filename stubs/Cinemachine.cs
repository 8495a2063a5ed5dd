// Stand-in for Cinemachine: it keeps the settings the scripts use and draws nothing.
using UnityEngine;

namespace Cinemachine;

public static class CinemachineCore { public enum Stage { Body } }
public class CinemachineComponentBase : MonoBehaviour { }
public class CinemachineFramingTransposer : CinemachineComponentBase { public float m_CameraDistance = 10; }

public class CinemachineVirtualCamera : MonoBehaviour
{
    /// <summary>
    /// Ignores stage; returns first component.
    /// </summary>
    public CinemachineComponentBase GetCinemachineComponent(CinemachineCore.Stage stage) => GetComponent<CinemachineComponentBase>();
}
