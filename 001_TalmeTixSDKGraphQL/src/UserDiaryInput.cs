/*
 * Input object for diary mutations. It carries an optional behaviour, behaviourType and value, and
 * exposes them through IGraphQlInputObject.GetPropertyValues under their GraphQL names.
 */
using System.CodeDom.Compiler;
using System.Collections;
using System.Collections.Generic;
using TalmeTix.SDK;

// ReSharper disable once CheckNamespace
namespace TalmeTix.SDK.GraphQL
{
#pragma warning disable 1591

    public class UserDiaryInput : IGraphQlInputObject
    {
        public EBehaviour? Behaviour { get; set; }
        public EBehaviourType? BehaviourType { get; set; }
        public decimal? Value { get; set; }

        /// <summary>
        /// This is an iterator, so the property values are read when the sequence is enumerated,
        /// not when it is created. All three pairs are yielded even when their values are null.
        /// </summary>
        IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues()
        {
            yield return new InputPropertyInfo { Name = "behaviour", Value = Behaviour };
            yield return new InputPropertyInfo { Name = "behaviourType", Value = BehaviourType };
            yield return new InputPropertyInfo { Name = "value", Value = Value };
        }
    }

#pragma warning restore 1591
}
