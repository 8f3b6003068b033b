/*
 * Inspector attribute that stores the name of a controlling field plus two flags, for a property
 * drawer to read; the class itself only holds data and hides nothing.
 */
using UnityEngine;
using System;

/// <summary>
/// Allowed on fields, properties, structs and classes, and inherited by subclasses of a marked
/// class.
/// </summary>
[AttributeUsage(AttributeTargets.Field | AttributeTargets.Property | AttributeTargets.Struct | AttributeTargets.Class, Inherited = true)]
public class ConditionalHideAttribute : PropertyAttribute
{
	// 条件读取赋值
    public string ConditionalSourceField = string.Empty;

    /// <summary>
    /// No constructor sets this, so it stays empty unless it is given as a named argument where the
    /// attribute is applied.
    /// </summary>
    public string ConditionalSourceField2 = string.Empty;

    //是否再编辑模式下隐藏列表信息
    public bool HideInInspector = false;

    //是否反向显示
    public bool Inverse = false;

    /// <summary>
    /// 开启条件对标签的显示处理
    /// </summary>
    /// <param name="conditionalSourceField">被依赖的变量</param>
    public ConditionalHideAttribute(string conditionalSourceField)
    {
        // The shorter constructors leave both flags false.
        this.ConditionalSourceField = conditionalSourceField;
        this.HideInInspector = false;
        this.Inverse = false;
    }

    /// <summary>
    /// 开启条件对标签的显示处理
    /// </summary>
    /// <param name="conditionalSourceField">被依赖的变量</param>
    /// <param name="hideInInspector">是否编辑状态下隐藏</param>	
    public ConditionalHideAttribute(string conditionalSourceField, bool hideInInspector)
    {
        this.ConditionalSourceField = conditionalSourceField;
        this.HideInInspector = hideInInspector;
        this.Inverse = false;
    }

    /// <summary>
    /// 开启条件对标签的显示处理
    /// </summary>
    /// <param name="conditionalSourceField">被依赖的变量</param>
    /// <param name="hideInInspector">是否编辑状态下隐藏</param>
    /// <param name="inverse">是否反向显示</param>
    public ConditionalHideAttribute(string conditionalSourceField, bool hideInInspector,
        bool inverse)
    {
        this.ConditionalSourceField = conditionalSourceField;
        this.HideInInspector = hideInInspector;
        this.Inverse = inverse;
    }
}
