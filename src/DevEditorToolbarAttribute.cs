/*
 * Property attribute that carries a title string, set once by its constructor.
 */
using UnityEngine;
public class DevEditorToolbarAttribute : PropertyAttribute
{
    public readonly string title;

    public DevEditorToolbarAttribute(string title)
    {
        this.title = title;
    }
}
