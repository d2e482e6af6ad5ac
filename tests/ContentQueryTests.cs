/*
 * Builds the content part's query and mutation objects, turns each into text with ToString, and
 * parses that text with GraphQLParser, so the assertions read the parsed tree rather than matching
 * raw strings. The private helpers walk that tree. Below yields a node and then, recursively,
 * every node in its selection set, and Nodes does this for each top-level definition. Value finds
 * the first field with a given name and reads one of its arguments. Print renders an argument
 * value back into a short string that the tests compare against.
 */
using System.Collections.Generic;
using System.Linq;
using GraphQLParser;
using GraphQLParser.AST;
using MeldeNo.Content.ZALRANEX.DTOs;
using MeldeNo.Content.ZALRANEX.Mutations;
using MeldeNo.Content.ZALRANEX.Mutations.Bookmarks;
using MeldeNo.Content.ZALRANEX.Mutations.UserFlow;
using MeldeNo.Content.ZALRANEX.Queries.Queries;
using Xunit;

namespace MeldeNo.Tests
{
    // The content part's own texts for the content jobs, as GraphQL.NET's parser reads them.
    public class ContentQueryTests
    {
        [Fact]
        public void PageSectionsQueryDefinesEveryFragmentItSpreadsAndCarriesPageAndTrack()
        {
            // Page id 12 and track id 5 are expected on both searchContentSections and the nested
            // answers field, so one query carries both filters.
            var doc = Parser.Parse(new Query_GetContentSections(12, 5).ToString());

            Assert.Equal("12", Arg(doc, "searchContentSections", "contentPageId"));
            Assert.Equal("[ACTIVE]", Arg(doc, "searchContentSections", "status"));
            Assert.Equal("12", Arg(doc, "answers", "contentPageId"));
            Assert.Equal("5", Arg(doc, "answers", "userFlowStepTrackId"));
            // Collects the fragment names defined at top level and the names spread anywhere
            // below. The first check fails on a duplicated definition. The second requires the two
            // sorted name lists to match, so an unused or an undefined fragment both fail.
            var defined = doc.Definitions.OfType<GraphQLFragmentDefinition>().Select(f => f.FragmentName.Name.StringValue).ToList();
            var spread = Nodes(doc).OfType<GraphQLFragmentSpread>().Select(s => s.FragmentName.Name.StringValue).Distinct();
            Assert.Equal(defined.Distinct().Count(), defined.Count);
            Assert.Equal(defined.OrderBy(n => n), spread.OrderBy(n => n));
        }

        [Fact]
        public void AnAssignedQueryTextReplacesTheBuiltOne()
        {
            // AddFragment given a whole query text is expected to make Query return exactly that
            // text, ignoring the page and status passed to the constructor.
            Assert.Equal("{ x }", new Query_GetContentGroups("p", "PUBLISHED_X").AddFragment("{ x }").Query);
        }

        [Fact]
        public void TextWithAListThatIsNeverClosedKeepsItsRest()
        {
            // The host platform is initialised before the renderer creates any Xamarin.Forms
            // views.
            PhoneHost.Platform.Init();
            // The list item is never closed. The test only requires some child to still contain
            // the trailing text, whatever layout the renderer chooses. Every child is cast to
            // Label, so a child of any other kind fails the test.
            var stack = (Xamarin.Forms.StackLayout)new MeldeNo.Content.ZALRANEX.Helpers.HtmlTextRenderer().GetHtmlStack("Before<ul><li>one and the rest");
            Assert.Contains(stack.Children, v => ((Xamarin.Forms.Label)v).Text.Contains("one and the rest"));
        }

        /// <summary>
        /// The cases cover quotes, a backslash, braces, a hash and a dollar, a newline, a tab, an
        /// accented letter, a control character, and null. After escaping and parsing, the string
        /// must come back unchanged, and null is expected as an empty string.
        /// </summary>
        [Theory]
        [InlineData("plain answer")]
        [InlineData("She said \"no\" \\ then { left } # $x")]
        [InlineData("two\nlines\tand a tab, \u00e9 and \u0001")]
        [InlineData(null)]
        public void SingleLineAnswerKeepsItsTextThroughEscaping(string text)
        {
            var doc = Parser.Parse(new Mutation_AnswerSinglelineText(text, 3, 12, 5).ToString());
            var input = Fields(doc, "setAnswer", "answerSinglelineText");

            Assert.Equal(text ?? "", input["text"]);
            // Tuple equality checks all three ids in one assertion: question 3, page 12, track 5.
            Assert.Equal(("3", "12", "5"), (input["contentSnippetQuestionId"], input["contentPageId"], input["userFlowStepTrackId"]));
        }

        [Fact]
        public void CheckboxAnswerSendsEveryChoice()
        {
            var choices = new List<SelectedAnswer>
            {
                new SelectedAnswer { questionResponseCheckboxId = 4 },
                new SelectedAnswer { questionResponseCheckboxId = 9 },
                new SelectedAnswer { questionResponseCheckboxId = 11 },
            };
            var doc = Parser.Parse(new Mutation_AnswerCheckbox(choices, 3, 12, 5).ToString());
            var input = Fields(doc, "setAnswer", "answerCheckbox");

            // Print renders the list and each object in it with ", " separators, so the expected
            // text holds the three checkbox ids in the order given. The status field is expected
            // to be COMPLETE.
            Assert.Equal("[{questionResponseCheckboxId: 4}, {questionResponseCheckboxId: 9}, {questionResponseCheckboxId: 11}]", input["selectedAnswers"]);
            Assert.Equal(("3", "COMPLETE", "12", "5"),
                (input["contentSnippetQuestionId"], input["status"], input["contentPageId"], input["userFlowStepTrackId"]));
        }

        [Fact]
        public void BookmarkAndPageCompletionMutationsCarryTheirIds()
        {
            var bookmark = Parser.Parse(new Mutation_AddBookmark(12).ToString());
            var start = Parser.Parse(new Mutation_StartContentPageCompletion(7, 12).ToString());

            // Single also fails if the bookmark document holds more than one operation.
            Assert.Equal(OperationType.Mutation, bookmark.Definitions.OfType<GraphQLOperationDefinition>().Single().Operation);
            Assert.Equal("{contentPageId: 12}", Arg(bookmark, "addBookmark", "input"));
            Assert.Equal(("7", "12"), (Arg(start, "startContentPageCompletion", "trackingId"), Arg(start, "startContentPageCompletion", "pageId")));
        }

        private static IEnumerable<ASTNode> Nodes(GraphQLDocument doc) =>
            doc.Definitions.SelectMany(d => Below(d));

        /// <summary>
        /// Recursion continues through any node that exposes a selection set via
        /// IHasSelectionSetNode and stops at leaves, so spreads nested inside fragment definitions
        /// are found too.
        /// </summary>
        private static IEnumerable<ASTNode> Below(ASTNode node) =>
            new[] { node }.Concat((node as IHasSelectionSetNode)?.SelectionSet?.Selections.SelectMany(Below) ?? Enumerable.Empty<ASTNode>());

        /// <summary>
        /// First throws when no field has the name; ValueFor returns the argument's value node.
        /// </summary>
        private static GraphQLValue Value(GraphQLDocument doc, string field, string argument) =>
            Nodes(doc).OfType<GraphQLField>().First(f => f.Name.StringValue == field).Arguments.ValueFor(argument);

        private static string Arg(GraphQLDocument doc, string field, string argument) => Print(Value(doc, field, argument));

        private static Dictionary<string, string> Fields(GraphQLDocument doc, string field, string argument) =>
            ((GraphQLObjectValue)Value(doc, field, argument)).Fields.ToDictionary(f => f.Name.StringValue, f => Print(f.Value));

        /// <summary>
        /// Ints and strings print their raw text, so strings appear without quotes. Enums print
        /// their name. Lists and objects recurse, giving forms like "[ACTIVE]" or "{contentPageId:
        /// 12}" as used in the expected strings.
        /// </summary>
        private static string Print(GraphQLValue value) => value switch
        {
            GraphQLIntValue i => i.Value.ToString(),
            GraphQLStringValue s => s.Value.ToString(),
            GraphQLEnumValue e => e.Name.StringValue,
            GraphQLListValue l => "[" + string.Join(", ", l.Values.Select(Print)) + "]",
            GraphQLObjectValue o => "{" + string.Join(", ", o.Fields.Select(f => f.Name.StringValue + ": " + Print(f.Value))) + "}",
            _ => value.ToString(),
        };
    }
}
