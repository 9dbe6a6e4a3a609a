/*
 * Only holds two public flags, IsExamining and IsBlack, and has no behaviour.
 */
using UnityEngine;

[System.Serializable]
public class ExamineCamera : MonoBehaviour
{
	public bool IsExamining;

	public bool IsBlack;
}
