/*
 * Builds GraphQL documents with the SDK's query builders and compares the compact text with the
 * expected strings. Parsed runs each text through GraphQLParser first, so text that is not valid
 * GraphQL fails before any comparison. The tests cover a query, mutations with list and
 * input-object arguments, enum, escaped-string and null literals, and indented output.
 */
using System;
using System.Collections.Generic;
using GraphQLParser;
using TalmeTix.SDK.GraphQL;
using Xunit;

namespace MeldeNo.Tests
{
    // The SDK's builders: the texts the services send, as GraphQL.NET's parser reads them.
    public class QueryBuilderTests
    {
        /// <summary>
        /// Parse throws on invalid syntax; the text comes back unchanged so the call can sit inline
        /// in an assertion.
        /// </summary>
        private static string Parsed(string text)
        {
            Parser.Parse(text);
            return text;
        }

        [Fact]
        public void LoginQueryCarriesTheCredentials()
        {
            var text = new DORRARIOQueriesQueryBuilder().WithUser(
                new UserQueryQueryBuilder().WithLogin(new LoggedUserTypeQueryBuilder().WithBearer(), "ann@example.org", "secret"))
                .Build();

            // Default output has no whitespace, and arguments appear in the order the builder
            // method takes them.
            Assert.Equal("{user{login(email:\"ann@example.org\",password:\"secret\"){bearer}}}", Parsed(text));
        }

        [Fact]
        public void DiarySaveIsAMutationWithAListOfInputsAndADate()
        {
            var diaries = new List<UserDiaryInput>
            {
                new UserDiaryInput { Behaviour = EBehaviour.Exercise, BehaviourType = EBehaviourType.ActivityMinutes, Value = 60 },
                new UserDiaryInput { Behaviour = EBehaviour.Alcohol, BehaviourType = EBehaviourType.AlcoholDrinks, Value = 0.5m },
                new UserDiaryInput { Behaviour = EBehaviour.Feeling, BehaviourType = EBehaviourType.Feeling },
            };
            var text = new DORRARIOMutationsQueryBuilder()
                .WithDiary(new DiaryMutationQueryBuilder()
                    .WithAddDiariesOrUpdate(new UserDiaryTypeQueryBuilder().WithAllFields(), diaries, new DateTime(2024, 5, 1).ToString("yyyy-MM-dd")))
                .Build();

            // Enums are written as upper-case names with underscores (ActivityMinutes becomes
            // ACTIVITY_MINUTES), 0.5m is written as 0.5, and the null Value of the third input is
            // left out rather than written as null.
            Assert.Equal("mutation{diary{addDiariesOrUpdate(userDiaries:[{behaviour:EXERCISE,behaviourType:ACTIVITY_MINUTES,value:60},"
                + "{behaviour:ALCOHOL,behaviourType:ALCOHOL_DRINKS,value:0.5},{behaviour:FEELING,behaviourType:FEELING}],date:\"2024-05-01\")"
                + "{behaviour,behaviourType,date,diaryId,userId,value}}}", Parsed(text));
        }

        [Fact]
        public void GoalMutationWritesInputObjectsAndTheId()
        {
            var details = new List<UserGoalDetailType> { new UserGoalDetailType { Question = "What?", Response = "Walk" } };
            var text = new DORRARIOMutationsQueryBuilder()
                .WithGoal(new GoalMutationQueryBuilder().WithAddGoal(new GoalTypeQueryBuilder().WithId(), details, 12))
                .Build();

            // Each detail becomes an input object with camel-case keys, and the plain int 12
            // becomes an unquoted number.
            Assert.Equal("mutation{goal{addGoal(goalDetail:[{question:\"What?\",response:\"Walk\"}],availableGoalId:12){id}}}", Parsed(text));
        }

        [Fact]
        public void ArgumentLiteralsFollowTheirTypes()
        {
            var avatar = new DORRARIOMutationsQueryBuilder()
                .WithUser(new UserMutationQueryBuilder().WithSelectAvatar(EAvatar.Sophia)).Build();
            Assert.Equal("mutation{user{selectAvatar(avatarType:SOPHIA)}}", Parsed(avatar));

            var escaped = new DORRARIOQueriesQueryBuilder().WithUser(
                new UserQueryQueryBuilder().WithLogin(new LoggedUserTypeQueryBuilder().WithBearer(), "a@b.c", "pa\"ss\\word"))
                .Build();
            // The escaping is checked through the parser's syntax tree: the decoded string value
            // must equal the original, quote and backslash included.
            var login = (GraphQLParser.AST.GraphQLOperationDefinition)Parser.Parse(escaped).Definitions[0];
            var user = (GraphQLParser.AST.GraphQLField)login.SelectionSet.Selections[0];
            // Walks operation, then the user field, then login; the password is argument index 1,
            // after email.
            var loginField = (GraphQLParser.AST.GraphQLField)user.SelectionSet.Selections[0];
            var password = (GraphQLParser.AST.GraphQLStringValue)loginField.Arguments[1].Value;
            Assert.Equal("pa\"ss\\word", (string)password.Value);

            var nullArgument = new DORRARIOQueriesQueryBuilder().WithUser(
                new UserQueryQueryBuilder().WithLogin(new LoggedUserTypeQueryBuilder().WithBearer(), "a@b.c", null))
                .Build();
            // A null argument is written as the GraphQL null literal, unlike the null input field
            // above, which was left out.
            Assert.Contains("password:null", Parsed(nullArgument));
        }

        [Fact]
        public void IndentedOutputParsesToTheSameSelection()
        {
            DORRARIOQueriesQueryBuilder Query() => new DORRARIOQueriesQueryBuilder()
                .WithUser(new UserQueryQueryBuilder()
                    .WithUser(new UserTypeQueryBuilder()
                        .WithDiaries(new UserDiaryTypeQueryBuilder().WithAllFields(), new DateTime(2024, 5, 1), new DateTime(2024, 5, 7))));

            // Indented output adds line breaks and a space after each colon, and DateTime
            // arguments are written in round-trip format with seven fractional digits.
            var indented = Query().Build(Formatting.Indented);
            Assert.Contains("\n", indented);
            Assert.Contains("startDate: \"2024-05-01T00:00:00.0000000\"", indented);
            // Removing whitespace and commas, both insignificant in GraphQL, makes the compact and
            // indented texts directly comparable.
            string Bare(string text) => System.Text.RegularExpressions.Regex.Replace(text, "[\\s,]", "");
            Assert.Equal(Bare(Query().Build()), Bare(Parsed(indented)));
        }
    }
}
