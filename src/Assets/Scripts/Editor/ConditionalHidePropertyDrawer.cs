using UnityEditor;
using UnityEngine;

/// <summary>
/// Draws a field marked ConditionalHide: as usual while its source fields hold (a true bool or a
/// set object reference; Inverse turns it round), else disabled, or not at all with HideInInspector.
/// </summary>
[CustomPropertyDrawer(typeof(ConditionalHideAttribute))]
public class ConditionalHidePropertyDrawer : PropertyDrawer
{
    public override void OnGUI(Rect position, SerializedProperty property, GUIContent label)
    {
        ConditionalHideAttribute hide = (ConditionalHideAttribute)attribute;
        bool enabled = IsEnabled(hide, property, true);
        if (!enabled && hide.HideInInspector)
        {
            return;
        }
        bool wasEnabled = GUI.enabled;
        GUI.enabled = wasEnabled && enabled;
        EditorGUI.PropertyField(position, property, label, true);
        GUI.enabled = wasEnabled;
    }

    public override float GetPropertyHeight(SerializedProperty property, GUIContent label)
    {
        ConditionalHideAttribute hide = (ConditionalHideAttribute)attribute;
        if (hide.HideInInspector && !IsEnabled(hide, property, false))
        {
            return 0f;
        }
        return EditorGUI.GetPropertyHeight(property, label);
    }

    // A source field that is not there leaves the field shown; warn is off while only measuring.
    private static bool IsEnabled(ConditionalHideAttribute hide, SerializedProperty property, bool warn)
    {
        string[] sources = string.IsNullOrEmpty(hide.ConditionalSourceField2)
            ? new[] { hide.ConditionalSourceField }
            : new[] { hide.ConditionalSourceField, hide.ConditionalSourceField2 };
        bool holds = true;
        foreach (string name in sources)
        {
            SerializedProperty source = property.serializedObject.FindProperty(name);
            if (source == null)
            {
                if (warn)
                {
                    Debug.LogWarning("ConditionalHide on " + property.name + ": no field named " + name);
                }
                return true;
            }
            holds &= source.propertyType == SerializedPropertyType.Boolean
                ? source.boolValue
                : source.propertyType == SerializedPropertyType.ObjectReference && source.objectReferenceValue != null;
        }
        return holds != hide.Inverse;
    }
}
