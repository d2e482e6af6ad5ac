/*
 * Input object holding one question and its response for WithAddGoal and WithUpdateGoal.
 * GetPropertyValues yields them as question and response, including null values.
 */
using System.CodeDom.Compiler;
using System.Collections;
using System.Collections.Generic;
using TalmeTix.SDK;

// ReSharper disable once CheckNamespace
namespace TalmeTix.SDK.GraphQL
{
#pragma warning disable 1591

    public class UserGoalDetailType : IGraphQlInputObject
    {
        public string Question { get; set; }
        public string Response { get; set; }

        IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues()
        {
            yield return new InputPropertyInfo { Name = "question", Value = Question };
            yield return new InputPropertyInfo { Name = "response", Value = Response };
        }
    }

#pragma warning restore 1591
}
