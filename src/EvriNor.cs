/*
 * Declares the attribute types that tag game data and flowchart properties for the content tools.
 * They cover selectors for nodes, objects, global variables, conversations and quests, references
 * to format enums, components, collection items, data types and game data, and look-and-feel hints
 * such as check boxes, buttons, booleans, lists, multiline editors and colors. All derive directly
 * from Attribute and define no behavior of their own. Three of them keep a constructor argument in
 * a read-only property that can be read back through reflection.
 */
using System;

namespace EvriNor
{
    /// <summary>
    /// Attribute for properties that should be written to the native format.
    /// </summary>
    [Serializable]
    public class NativePropertyAttribute : Attribute
    {
        public NativePropertyAttribute()
        { }
    }

    /// <summary>
    /// Like the other parameterless attributes here, it has no members, so the only thing code can
    /// check is whether it is present on a member.
    /// </summary>
    public class NodeSelectBaseAttribute : Attribute
    {
        public NodeSelectBaseAttribute()
        { }
    }

    public class ObjectGuidSelectBaseAttribute : Attribute
    {
        public ObjectGuidSelectBaseAttribute()
        { }
    }

    public class GlobalVariableSelectBaseAttribute : Attribute
    {
        public GlobalVariableSelectBaseAttribute()
        { }
    }

    public class ConversationSelectBaseAttribute : Attribute
    {
        public ConversationSelectBaseAttribute()
        { }
    }

    public class QuestSelectBaseAttribute : Attribute
    {
        public QuestSelectBaseAttribute()
        { }
    }

    public class QuestTypeAttribute : Attribute
    {
        public QuestTypeAttribute()
        { }
    }

    public class ExperienceLevelAttribute : Attribute
    {
        public ExperienceLevelAttribute()
        { }
    }

    public class FormatEnumReferenceAttribute : Attribute
    {
        public FormatEnumReferenceAttribute()
        { }
    }

    public class FormatComponentReferenceAttribute : Attribute
    {
        public FormatComponentReferenceAttribute()
        { }
    }

    /// <summary>
    /// Applied in these files to FormatPropertyCollection.CollectionItem, a Guid naming the item
    /// format of a collection.
    /// </summary>
    public class FormatCollectionItemReferenceAttribute : Attribute
    {
        public FormatCollectionItemReferenceAttribute()
        { }
    }

    public class FormatDataTypeReferenceAttribute : Attribute
    {
        public FormatDataTypeReferenceAttribute()
        { }
    }

    public class GameDataReferenceAttribute : Attribute
    {
        public GameDataReferenceAttribute()
        { }
    }

    /// <summary>
    /// Keeps the property name passed to the constructor unchanged, null included. The private
    /// setter means the name cannot change after construction.
    /// </summary>
    public class DynamicFormatEnumValueAttribute : Attribute
    {
        public String PropertyName { get; private set; }

        public DynamicFormatEnumValueAttribute(string propertyName)
        {
            PropertyName = propertyName;
        }
    }

    /// <summary>
    /// SourceEnum holds the Guid given to the constructor and, having a private setter, cannot be
    /// changed afterwards.
    /// </summary>
    public class FormatEnumDisplayAttribute : Attribute
    {
        public Guid SourceEnum { get; private set; }

        public FormatEnumDisplayAttribute(Guid sourceEnum)
        {
            SourceEnum = sourceEnum;
        }
    }

    /// <summary>
    /// Stores a property name in the same way as DynamicFormatEnumValueAttribute, read back through
    /// PropertyName.
    /// </summary>
    public class DynamicGameDataFilteredByDataTypeAttribute : Attribute
    {
        public String PropertyName { get; private set; }

        public DynamicGameDataFilteredByDataTypeAttribute(string propertyName)
        {
            PropertyName = propertyName;
        }
    }

    public class FormatDataTypeDisplayAttribute : Attribute
    {
        public FormatDataTypeDisplayAttribute()
        { }
    }

    /// <summary>
    /// Properties in these files pass 10 on GameData.DisplayName, and 95, 98, 100, 105 and 110 on
    /// ObjectiveNode, rising in the order the properties are declared.
    /// </summary>
    public class SortedPropertyAttribute : Attribute
    {
        public SortedPropertyAttribute(int sortIndex)
        {
        }
    }


    public class CheckBoxFeelAttribute : Attribute
    {
        public CheckBoxFeelAttribute()
        {
        }
    }


    public class CheckBoxLookAttribute : Attribute
    {
        public CheckBoxLookAttribute()
        {
        }
    }


    public class ButtonFeelAttribute : Attribute
    {
        public ButtonFeelAttribute()
        {
        }
    }


    public class EditButtonFeelAttribute : Attribute
    {
        public EditButtonFeelAttribute()
        {
        }
    }


    public class ButtonSettingsAttribute : Attribute
    {
        public ButtonSettingsAttribute(string buttonText, bool fullWidth)
        {
        }
    }


    /// <summary>
    /// Applied in these files to ObjectiveNode.IsTempText.
    /// </summary>
    public class BoolEmptyTextAttribute : Attribute
    {
        public BoolEmptyTextAttribute()
        {
        }
    }


    public class BoolDisplayTextAttribute : Attribute
    {
        public BoolDisplayTextAttribute(string check, string uncheck)
        {
        }
    }


    public class ListFeelAttribute : Attribute
    {
        public ListFeelAttribute()
        {
        }
    }


    public class MultilineEditFeelAttribute : Attribute
    {
        public MultilineEditFeelAttribute()
        {
        }
    }


    public class MultilineEditLookAttribute : Attribute
    {
        public MultilineEditLookAttribute()
        {
        }
    }


    public class ColorLookAttribute : Attribute
    {
        public ColorLookAttribute()
        {
        }
    }


    public class ColorDropDownAttribute : Attribute
    {
        public ColorDropDownAttribute()
        {
        }
    }


    public class IdentifierAttribute : Attribute
    {
        public IdentifierAttribute()
        {
        }
    }


    public class ShowChildPropertiesAttribute : Attribute
    {
        public ShowChildPropertiesAttribute(bool show)
        {
        }
    }


    public class HeightMultiplierAttribute : Attribute
    {
        public HeightMultiplierAttribute(int lineHeight)
        {
        }
    }
}
