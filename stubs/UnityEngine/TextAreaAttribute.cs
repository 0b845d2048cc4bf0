// Stand-in for the Unity engine: the inspector's multi-line text hint.
using System;

namespace UnityEngine;
public class TextAreaAttribute : Attribute {
	public readonly int minLines, maxLines;

	public TextAreaAttribute(int minLines, int maxLines){
		this.minLines = minLines;
		this.maxLines = maxLines;
	}
}
