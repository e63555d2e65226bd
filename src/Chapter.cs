/*
 * Unity component that stores a chapter number and looks up a Chapter in its own hierarchy.
 */
using UnityEngine;

class Chapter : MonoBehaviour
{
	public int chapterID;

	public void ChapterStart()
	{
		Chapter chapter = this.gameObject.GetComponentInChildren<Chapter>();
	}
}
