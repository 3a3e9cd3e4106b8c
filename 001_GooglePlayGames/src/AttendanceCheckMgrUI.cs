using UnityEngine;

public class AttendanceCheckMgrUI : MonoBehaviour
{
}
