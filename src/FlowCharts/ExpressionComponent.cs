/*
 * Models a condition tree: a ConditionalExpression holds ordered Components, each either a nested
 * expression or another component type, combined by its Operator. HasConditional and
 * GetAllScriptCalls recurse through nested expressions, and the base component adds nothing.
 * Cloning an expression copies the whole tree.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;

namespace EvriNor.FlowCharts
{
    //Nodes contain a conditional expression, which can include conditional calls or expressions for sub-expressions.
    [Serializable]
    public abstract class ExpressionComponent : ICloneable
    {
        public ExpressionComponent()
        {
        }

        /// <summary>
        /// A shallow copy, so subclasses with reference members override it, as
        /// ConditionalExpression does.
        /// </summary>
        public virtual object Clone()
        {
            return this.MemberwiseClone();
        }

        public virtual void GetAllScriptCalls(List<ScriptCallData> scriptCallContainer)
        {
        }

        public virtual bool HasConditional(string conditional)
        {
            return false;
        }
    }
    [Serializable]
    [XmlInclude(typeof(ConditionalExpression)), XmlInclude(typeof(ConditionalCall))]
    public class ConditionalExpression : ExpressionComponent, ICloneable
    {
        [Description("Logical operation to perform with the expression below it.")]
        public LogicalOperator Operator { get; set; }

        [Browsable(false)]
        public List<ExpressionComponent> Components { get; set; }

        public ConditionalExpression() : base()
        {
            Operator = LogicalOperator.And;
            Components = new List<ExpressionComponent>();
        }

        public override object Clone()
        {
            ConditionalExpression expression = this.MemberwiseClone() as ConditionalExpression;
            expression.Components = new List<ExpressionComponent>();
            // Each element goes through its own virtual Clone, so nested expressions are cloned
            // recursively, and Operator is copied by value.
            Components.ForEach(s => expression.Components.Add(s.Clone() as ExpressionComponent));

            return expression;
        }

        /// <summary>
        /// Appends into the caller's list depth-first, in component order.
        /// </summary>
        public override void GetAllScriptCalls(List<ScriptCallData> scriptCallContainer)
        {
            foreach (var component in Components)
            {
                component.GetAllScriptCalls(scriptCallContainer);
            }
        }

        public override bool HasConditional(string conditional)
        {
            // Stops at the first component that reports a match.
            foreach (ExpressionComponent component in Components)
            {
                if (component.HasConditional(conditional))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// E.g. Operator Or with displayOperator true gives "() Or"; false gives "() ".
        /// </summary>
        public string GetDisplayString(bool displayOperator)
        {
            string name = "() ";
            if (displayOperator)
            {
                name = name + Operator.ToString();
            }
            return name;
        }
        public override string ToString()
        {
            // E.g. "Expression And Components: 3".
            return "Expression " + Operator.ToString() + " Components: " + Components.Count;
        }
    }
}
