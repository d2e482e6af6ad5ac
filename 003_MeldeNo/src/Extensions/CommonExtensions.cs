using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using GraphQL.Common.Response;
using MeldeNo.Exceptions;

namespace MeldeNo.Extensions
{
    public static class CommonExtensions
    {
        private static readonly Random random = new Random();

        /// <summary>
        /// Throws the server's first error. A null response (an empty query) is a failure too.
        /// </summary>
        public static void Ensure(this GraphQLResponse response)
        {
            if (response == null)
                throw new TalmeTixException("No response from the server.");

            if (response.Errors != null && response.Errors.Length > 0)
                throw new TalmeTixException(response.Errors[0].Message);
        }

        public static DateTime ToUnspecified(this DateTime date)
        {
            return DateTime.SpecifyKind(date, DateTimeKind.Unspecified);
        }

        /// <summary>
        /// The [Description] of an enum member, or its name when it has none.
        /// </summary>
        public static string GetDescription(this Enum value)
        {
            var field = value.GetType().GetField(value.ToString());
            return field?.GetCustomAttribute<DescriptionAttribute>()?.Description ?? value.ToString();
        }

        public static ObservableCollection<T> ShuffleList<T>(this ObservableCollection<T> items)
        {
            return new ObservableCollection<T>(items.OrderBy(_ => random.Next()));
        }

        public static bool IsNotNull(this object value)
        {
            return value != null;
        }
    }
}
