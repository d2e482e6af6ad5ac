/*
 * Collects a GraphQL selection set and writes it out as text. Derived builders add fields through
 * IncludeField, either one at a time through the typed With methods or all at once through
 * IncludeAllFields. IncludeAllFields walks the AllFields metadata and creates a child builder for
 * each object field. Build writes the optional Prefix and then calls AppendSelection, which
 * recurses into the child builders and turns argument values into literals with
 * BuildArgumentValue. Each builder owns its own field list. The only shared state is the type set
 * passed down during IncludeAllFields.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Text;

// ReSharper disable once CheckNamespace
namespace TalmeTix.SDK.GraphQL
{
#pragma warning disable 1591

    /// <summary>
    /// Base of every query builder: keeps the selected fields with their arguments, in the order
    /// they were added, and writes them out as GraphQL text.
    /// </summary>
    public abstract class GraphQlQueryBuilder
    {
        /// <summary>
        /// Selected fields in insertion order. A name appears at most once, because IncludeField
        /// removes any earlier entry before adding.
        /// </summary>
        private readonly List<SelectedField> _fields = new List<SelectedField>();

        /// <summary>
        /// Field metadata supplied by each derived builder. Only IncludeAllFields reads it.
        /// </summary>
        protected abstract IList<FieldMetadata> AllFields { get; }

        /// <summary>
        /// Written before the selection set; empty for a query.
        /// </summary>
        protected virtual string Prefix => null;

        /// <summary>
        /// With fields id and name and no prefix, None gives "{id,name}" and Indented gives "{\n
        /// id\n  name\n}".
        /// </summary>
        public string Build(Formatting formatting = Formatting.None)
        {
            var builder = new StringBuilder();
            // A null or empty prefix writes nothing. The space after a prefix is added only in the
            // indented form, so "mutation" gives "mutation{...}" or "mutation {...}".
            if (!string.IsNullOrEmpty(Prefix))
            {
                builder.Append(Prefix);
                if (formatting == Formatting.Indented)
                    builder.Append(' ');
            }

            AppendSelection(builder, formatting, 0);
            return builder.ToString();
        }

        protected void IncludeAllFields()
        {
            // The set starts with this builder's own type, so a field whose builder is this same
            // type is skipped at once.
            IncludeAllFields(new HashSet<Type> { GetType() });
        }

        /// <summary>
        /// Depth-first. Each type is removed again once its child returns, so only cycles are cut:
        /// two sibling fields may still use the same builder type. A child type without a public
        /// parameterless constructor makes Activator.CreateInstance throw.
        /// </summary>
        private void IncludeAllFields(HashSet<Type> path)
        {
            foreach (var field in AllFields)
            {
                if (!field.IsComplex)
                {
                    // Scalar fields are added with no arguments.
                    IncludeField(field.Name, null, null);
                    continue;
                }

                // A type already on the way down would select itself for ever.
                if (field.QueryBuilderType == null || path.Contains(field.QueryBuilderType))
                    continue;

                var child = (GraphQlQueryBuilder)Activator.CreateInstance(field.QueryBuilderType);
                path.Add(field.QueryBuilderType);
                child.IncludeAllFields(path);
                path.Remove(field.QueryBuilderType);
                // The child is added even if it selected nothing; AppendSelection later leaves it
                // out.
                IncludeField(field.Name, child, null);
            }
        }

        /// <summary>
        /// Re-including a name moves it to the end: adding a, then b, then a again gives the order
        /// b, a. The name comparison is ordinal and case-sensitive.
        /// </summary>
        protected void IncludeField(string fieldName, GraphQlQueryBuilder queryBuilder, IDictionary<string, object> args)
        {
            _fields.RemoveAll(f => f.Name == fieldName);
            _fields.Add(new SelectedField { Name = fieldName, QueryBuilder = queryBuilder, Arguments = args });
        }

        /// <summary>
        /// Recursive. An empty list is false, and so is a list whose only entries are object fields
        /// with nothing selected.
        /// </summary>
        private bool HasSelection => _fields.Any(f => f.QueryBuilder == null || f.QueryBuilder.HasSelection);

        private void AppendSelection(StringBuilder builder, Formatting formatting, int level)
        {
            var indented = formatting == Formatting.Indented;
            builder.Append('{');
            var first = true;
            foreach (var field in _fields)
            {
                // An object field whose builder selects nothing would not be valid GraphQL.
                if (field.QueryBuilder != null && !field.QueryBuilder.HasSelection)
                    continue;

                // Indented output puts each field on its own line, indented two spaces per level,
                // with no commas. Compact output puts a comma before every field except the first
                // written.
                if (indented)
                    builder.Append('\n').Append(' ', (level + 1) * 2);
                else if (!first)
                    builder.Append(',');
                // first is cleared only after the skip check, so a skipped field never leaves a
                // stray comma.
                first = false;

                builder.Append(field.Name);
                // An empty dictionary is treated like null, so no "()" is written. Arguments
                // {first: 10} give "items(first:10)" compact or "items(first: 10)" indented.
                if (field.Arguments != null && field.Arguments.Count > 0)
                {
                    builder.Append('(');
                    builder.Append(string.Join(indented ? ", " : ",",
                        field.Arguments.Select(a => a.Key + ":" + (indented ? " " : "") + BuildArgumentValue(a.Value, formatting))));
                    builder.Append(')');
                }

                if (field.QueryBuilder != null)
                {
                    if (indented)
                        builder.Append(' ');
                    // The child is written one level deeper and closes its own braces.
                    field.QueryBuilder.AppendSelection(builder, formatting, level + 1);
                }
            }

            // The closing brace lines up with the level of the parent field.
            if (indented)
                builder.Append('\n').Append(' ', level * 2);
            builder.Append('}');
        }

        /// <summary>
        /// Writes a value as a GraphQL literal.
        /// </summary>
        internal static string BuildArgumentValue(object value, Formatting formatting)
        {
            // Case order matters. string comes before IEnumerable, so text is not written as a
            // list of characters. Enum, DateTime and DateTimeOffset come before IFormattable,
            // which they also implement.
            switch (value)
            {
                case null:
                    return "null";
                case string text:
                    return Quote(text);
                case bool flag:
                    return flag ? "true" : "false";
                case Enum enumValue:
                    return EnumWireName(enumValue);
                case DateTime dateTime:
                    // Round-trip "O" format with the invariant culture, written as a quoted
                    // string.
                    return Quote(dateTime.ToString("O", CultureInfo.InvariantCulture));
                case DateTimeOffset dateTimeOffset:
                    return Quote(dateTimeOffset.ToString("O", CultureInfo.InvariantCulture));
                case IGraphQlInputObject inputObject:
                    // Properties with a null value are omitted. Names take no space after the
                    // colon, so {a: 1, b: "x"} becomes {a:1,b:"x"} in compact form.
                    var separator = formatting == Formatting.Indented ? " " : ",";
                    var properties = inputObject.GetPropertyValues()
                        .Where(p => p.Value != null)
                        .Select(p => p.Name + ":" + BuildArgumentValue(p.Value, formatting));
                    return "{" + string.Join(separator, properties) + "}";
                case IEnumerable items:
                    // Elements are joined with "," in both formats. Null elements become null.
                    return "[" + string.Join(",", items.Cast<object>().Select(i => BuildArgumentValue(i, formatting))) + "]";
                case IFormattable number:
                    // The invariant culture keeps the decimal point, so 1.5 is written as 1.5 and
                    // never as 1,5.
                    return number.ToString(null, CultureInfo.InvariantCulture);
                default:
                    return Quote(value.ToString());
            }
        }

        /// <summary>
        /// Uses the EnumMemberAttribute value when there is one, otherwise the member name. A value
        /// that matches no single field, such as an undefined number, has no field, so its ToString
        /// text is used.
        /// </summary>
        private static string EnumWireName(Enum value)
        {
            var name = value.ToString();
            var member = value.GetType().GetField(name);
            var attribute = member?.GetCustomAttribute<EnumMemberAttribute>();
            return attribute?.Value ?? name;
        }

        private static string Quote(string text)
        {
            var builder = new StringBuilder("\"");
            foreach (var c in text)
            {
                switch (c)
                {
                    case '"': builder.Append("\\\""); break;
                    case '\\': builder.Append("\\\\"); break;
                    case '\n': builder.Append("\\n"); break;
                    case '\r': builder.Append("\\r"); break;
                    case '\t': builder.Append("\\t"); break;
                    default:
                        if (c < ' ')
                            builder.Append("\\u").Append(((int)c).ToString("x4"));
                        else
                            builder.Append(c);
                        break;
                }
            }

            return builder.Append('"').ToString();
        }

        /// <summary>
        /// A null QueryBuilder marks a scalar field. Arguments may be null.
        /// </summary>
        private class SelectedField
        {
            public string Name { get; set; }
            public GraphQlQueryBuilder QueryBuilder { get; set; }
            public IDictionary<string, object> Arguments { get; set; }
        }
    }

    /// <summary>
    /// Typed base: the With methods return the derived builder so calls can be chained.
    /// </summary>
    public abstract class GraphQlQueryBuilder<TQueryBuilder> : GraphQlQueryBuilder where TQueryBuilder : GraphQlQueryBuilder<TQueryBuilder>
    {
        /// <summary>
        /// The cast to TQueryBuilder holds only when the derived class passes itself as the type
        /// argument.
        /// </summary>
        public TQueryBuilder WithAllFields()
        {
            IncludeAllFields();
            return (TQueryBuilder)this;
        }

        protected TQueryBuilder WithScalarField(string fieldName, IDictionary<string, object> args = null)
        {
            IncludeField(fieldName, null, args);
            return (TQueryBuilder)this;
        }

        protected TQueryBuilder WithObjectField(string fieldName, GraphQlQueryBuilder queryBuilder, IDictionary<string, object> args = null)
        {
            IncludeField(fieldName, queryBuilder, args);
            return (TQueryBuilder)this;
        }
    }

#pragma warning restore 1591
}
