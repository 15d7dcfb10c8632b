/*
 * Declares the enumerations shared by conversation and quest flowcharts: node kinds, bank play
 * order, bookmarks, logical operators, alert kinds and states, and conversation, display,
 * persistence, play and string types. Members with a Description attribute carry spaced display
 * text for the tools. Members take implicit values from 0 in declaration order.
 */
using System;
using System.ComponentModel;

namespace EvriNor.FlowCharts
{
    public enum BankNodePlayType
    {
        [Description("Play First")]
        PlayFirst,
        [Description("Play All")]
        PlayAll,
        [Description("Play Random")]
        PlayRandom,
    }

    public enum BookmarkType
    {
        Unassigned,
        Node,
        GhostNode,
    }

    /// <summary>
    /// Because Talk is member 0, an unset FlowChartNodeType reads as Talk. ObjectiveNode and
    /// ScriptNode return Objective and Script from their NodeType overrides.
    /// </summary>
    public enum FlowChartNodeType
    {
        Talk,
        PlayerResponse,
        Script,
        TriggerConversation,
        Chatter,
        Bank,
        Quest,
        Objective,
        Conditional,
        EndState,
        GlobalQuest,
        BranchComplete,
    }

    public enum LogicalOperator
    {
        [Description("And some text")]
        And,
        [Description("Or some text")]
        Or,
    }

    public enum AlertType
    {
        Writer,
        Audio,
        Cinematics,
        Scripter,
    }

    public enum AlertStatusType
    {
        Open,
        Closed
    }
}

namespace EvriNor.FlowCharts.Conversations
{
    public enum ConversationType
    {
        Conversation,
        Chatter,
    }

    public enum DisplayType
    {
        Hidden,
        Conversation,
        Bark,
        Overlay,
    }

    /// <summary>
    /// None is member 0, so it is the value of any unset PersistenceType.
    /// </summary>
    public enum PersistenceType
    {
        None,
        [Description("Once Ever")]
        OnceEver,
        [Description("Once Per Conversation")]
        OncePerConversation,
        [Description("Mark As Read")]
        MarkAsRead,
    }

    public enum PlayType
    {
        Normal,
        Random,
        [Description("Cycle Loop")]
        CycleLoop,
        [Description("Cycle Stop")]
        CycleStop,
    }

    /// <summary>
    /// Conversation and Mission sit at values 2 and 3; removing them would shift DataTable and
    /// every later member down by two.
    /// </summary>
    public enum StringType
    {
        General,
        Deprecated,
        Conversation, // For legacy data
        Mission, // For legacy data
        DataTable,
        BarkString,
        GameData,
        Chatter,
        PlayerResponse,
    }
}
