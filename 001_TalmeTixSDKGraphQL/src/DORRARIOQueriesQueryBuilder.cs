/*
 * Builders for GraphQL selection sets, one class per object type, that callers fill by chaining
 * With calls. Each class derives from the generic GraphQlQueryBuilder with itself as the type
 * argument, so every With method returns the concrete builder and calls can be chained. A scalar
 * field goes through WithScalarField with its name. An object field goes through WithObjectField
 * with its name and a nested builder that the caller fills first, and fields that take arguments
 * also pass a dictionary of argument names and values. Each class exposes a static FieldMetadata
 * array through AllFields, naming every field it knows and, for object fields, the builder type
 * that selects inside them.
 */
namespace TalmeTix.SDK.GraphQL
{

		/// <summary>
		/// Describes one selectable field of a builder. Entries that set only Name keep the
		/// defaults, IsComplex false and QueryBuilderType null, and so mark scalar fields.
		/// </summary>
		public class FieldMetadata
		{
		    public string Name { get; set; }
		    /// <summary>
		    /// True for object fields, which need a nested selection rather than a bare name.
		    /// </summary>
		    public bool IsComplex { get; set; }
		    /// <summary>
		    /// The builder class that selects the subfields of this field. It is set only alongside
		    /// IsComplex.
		    /// </summary>
		    public System.Type QueryBuilderType { get; set; }
	    }
	    
	    /// <summary>
	    /// A plain name and value pair. Because it is a struct, assigning or passing it copies both
	    /// properties.
	    /// </summary>
	    public struct InputPropertyInfo
	    {
   			public string Name { get; set; }
   			/// <summary>
   			/// Typed as object, so value types such as int or DateTime are boxed when stored here.
   			/// </summary>
   			public object Value { get; set; }
	    }
	    		
	   	/// <summary>
	   	/// Selects the three top-level entries goal, reward and user. Each one is an object field,
	   	/// so each With method needs a nested builder from the caller.
	   	/// </summary>
	   	public class DORRARIOQueriesQueryBuilder : GraphQlQueryBuilder<DORRARIOQueriesQueryBuilder>
		{
	
		    /// <summary>
		    /// Returns the shared static array rather than a copy, so every instance of this class
		    /// sees the same FieldMetadata objects.
		    /// </summary>
		    protected override System.Collections.Generic.IList<FieldMetadata> AllFields { get { return AllFieldMetadata; } }
		    
			/// <summary>
			/// Static readonly fixes only the array reference. The FieldMetadata setters stay
			/// public, so changing an entry changes it for every builder of this type.
			/// </summary>
			private static readonly FieldMetadata[] AllFieldMetadata = new FieldMetadata[]
			{
					new FieldMetadata { Name = "goal", IsComplex = true, QueryBuilderType = typeof(GoalQueryQueryBuilder) }, new FieldMetadata { Name = "reward", IsComplex = true, QueryBuilderType = typeof(RewardQueryQueryBuilder) }, new FieldMetadata { Name = "user", IsComplex = true, QueryBuilderType = typeof(UserQueryQueryBuilder) }
			};
			
			
					public DORRARIOQueriesQueryBuilder WithGoal(GoalQueryQueryBuilder goalQueryQueryBuilder)
			{
				// The string must match the "goal" entry in AllFieldMetadata. Renaming one without
				// the other leaves the method and the metadata out of step.
				return WithObjectField("goal", goalQueryQueryBuilder);
			}			
			
			public DORRARIOQueriesQueryBuilder WithReward(RewardQueryQueryBuilder rewardQueryQueryBuilder)
			{
				return WithObjectField("reward", rewardQueryQueryBuilder);
			}			
			
			public DORRARIOQueriesQueryBuilder WithUser(UserQueryQueryBuilder userQueryQueryBuilder)
			{
				return WithObjectField("user", userQueryQueryBuilder);
			}			
			
			
		}
		    /// <summary>
		    /// Selects login, user and userExists. Two of these methods send arguments, and the
		    /// field that takes no argument needs only a nested builder.
		    /// </summary>
		    public class UserQueryQueryBuilder : GraphQlQueryBuilder<UserQueryQueryBuilder>
		{
	
		    protected override System.Collections.Generic.IList<FieldMetadata> AllFields { get { return AllFieldMetadata; } }
		    
			/// <summary>
			/// userExists sets only Name, so it is a scalar field, while login and user point to
			/// their nested builder types.
			/// </summary>
			private static readonly FieldMetadata[] AllFieldMetadata = new FieldMetadata[]
			{
					new FieldMetadata { Name = "login", IsComplex = true, QueryBuilderType = typeof(LoggedUserTypeQueryBuilder) }, new FieldMetadata { Name = "user", IsComplex = true, QueryBuilderType = typeof(UserTypeQueryBuilder) }, new FieldMetadata { Name = "userExists" }
			};
			

			/// <summary>
			/// Sends email and password as the arguments of the login field and selects its result
			/// with the given nested builder.
			/// </summary>
			public UserQueryQueryBuilder WithLogin(LoggedUserTypeQueryBuilder loggedUserTypeQueryBuilder, string email, string password)
			{
				// A new dictionary per call, so arguments from one call never reach another field.
				var inputProperties = new System.Collections.Generic.Dictionary<string, object>();
						// The keys are fixed and distinct, so Add cannot throw for a duplicate
						// key. A null email or password is stored as a null value, because
						// Dictionary allows null values.
						inputProperties.Add("email", email);						inputProperties.Add("password", password);								return WithObjectField("login", loggedUserTypeQueryBuilder, inputProperties);
			}			
			
			public UserQueryQueryBuilder WithUser(UserTypeQueryBuilder userTypeQueryBuilder)
			{
				return WithObjectField("user", userTypeQueryBuilder);
			}			
			
			/// <summary>
			/// Selects a scalar that takes an argument. That is why this call passes a dictionary
			/// to WithScalarField, unlike the scalar methods without arguments further down.
			/// </summary>
			public UserQueryQueryBuilder WithUserExists(System.Int32 websiteUserId)
			{
				var inputProperties = new System.Collections.Generic.Dictionary<string, object>();
						// The int is boxed into the object-valued dictionary. Unlike the optional
						// arguments of WithDiaries, it is always sent.
						inputProperties.Add("websiteUserId", websiteUserId);								return WithScalarField("userExists", inputProperties);
			}			
			
			
		}
		    /// <summary>
		    /// Covers the fields of a user. Five of them, credential, diaries, goals, modules and
		    /// rewards, are objects that need their own builders, and the rest are scalars selected
		    /// by name alone.
		    /// </summary>
		    public class UserTypeQueryBuilder : GraphQlQueryBuilder<UserTypeQueryBuilder>
		{
	
		    protected override System.Collections.Generic.IList<FieldMetadata> AllFields { get { return AllFieldMetadata; } }
		    
			/// <summary>
			/// Entries are listed alphabetically, in the same order as the With methods below.
			/// </summary>
			private static readonly FieldMetadata[] AllFieldMetadata = new FieldMetadata[]
			{
					new FieldMetadata { Name = "age" }, new FieldMetadata { Name = "avatar" }, new FieldMetadata { Name = "credential", IsComplex = true, QueryBuilderType = typeof(CredentialTypeQueryBuilder) }, new FieldMetadata { Name = "diaries", IsComplex = true, QueryBuilderType = typeof(UserDiaryTypeQueryBuilder) }, new FieldMetadata { Name = "email" }, new FieldMetadata { Name = "firstname" }, new FieldMetadata { Name = "geladaToken" }, new FieldMetadata { Name = "goals", IsComplex = true, QueryBuilderType = typeof(GoalTypeQueryBuilder) }, new FieldMetadata { Name = "hasBooster" }, new FieldMetadata { Name = "height" }, new FieldMetadata { Name = "id" }, new FieldMetadata { Name = "lastname" }, new FieldMetadata { Name = "modules", IsComplex = true, QueryBuilderType = typeof(ModuleTypeQueryBuilder) }, new FieldMetadata { Name = "rewards", IsComplex = true, QueryBuilderType = typeof(UserRewardTypeQueryBuilder) }, new FieldMetadata { Name = "settings" }, new FieldMetadata { Name = "websiteId" }, new FieldMetadata { Name = "weight" }
			};
			

			public UserTypeQueryBuilder WithAge()
			{
				return WithScalarField("age");
			}			
			
			public UserTypeQueryBuilder WithAvatar()
			{
				return WithScalarField("avatar");
			}			
			
			public UserTypeQueryBuilder WithCredential(CredentialTypeQueryBuilder credentialTypeQueryBuilder)
			{
				return WithObjectField("credential", credentialTypeQueryBuilder);
			}			
			
			/// <summary>
			/// Every argument after the nested builder is optional. Only the ones the caller
			/// supplies are sent, so omitted filters are left out rather than sent as null.
			/// </summary>
			public UserTypeQueryBuilder WithDiaries(UserDiaryTypeQueryBuilder userDiaryTypeQueryBuilder, System.DateTime? startDate = null, System.DateTime? endDate = null, System.Int32? userDiaryId = null, GraphQL.EBehaviourType? behaviourType = null)
			{
				// Each argument is added only when it is not null. If startDate is set and the
				// other three are left null, the dictionary holds one entry, "startDate", boxed as
				// a plain DateTime because boxing a nullable with a value boxes the underlying
				// value. With no optional arguments the dictionary is empty rather than null.
				var inputProperties = new System.Collections.Generic.Dictionary<string, object>();if (startDate != null) {inputProperties.Add("startDate", startDate);}if (endDate != null) {inputProperties.Add("endDate", endDate);}if (userDiaryId != null) {inputProperties.Add("userDiaryId", userDiaryId);}if (behaviourType != null) {inputProperties.Add("behaviourType", behaviourType);}								return WithObjectField("diaries", userDiaryTypeQueryBuilder, inputProperties);
			}			
			
			public UserTypeQueryBuilder WithEmail()
			{
				return WithScalarField("email");
			}			
			
			public UserTypeQueryBuilder WithFirstname()
			{
				return WithScalarField("firstname");
			}			
			
			public UserTypeQueryBuilder WithGeladaToken()
			{
				return WithScalarField("geladaToken");
			}			
			
			/// <summary>
			/// Goals can select user again through GoalTypeQueryBuilder, so selections may nest
			/// user, goals, user, and so on, as deep as the caller builds them.
			/// </summary>
			public UserTypeQueryBuilder WithGoals(GoalTypeQueryBuilder goalTypeQueryBuilder)
			{
				return WithObjectField("goals", goalTypeQueryBuilder);
			}			
			
			public UserTypeQueryBuilder WithHasBooster()
			{
				return WithScalarField("hasBooster");
			}			
			
			public UserTypeQueryBuilder WithHeight()
			{
				return WithScalarField("height");
			}			
			
			/// <summary>
			/// Several builders define their own WithId. The name "id" is scoped to the builder it
			/// is called on.
			/// </summary>
			public UserTypeQueryBuilder WithId()
			{
				return WithScalarField("id");
			}			
			
			public UserTypeQueryBuilder WithLastname()
			{
				return WithScalarField("lastname");
			}			
			
			public UserTypeQueryBuilder WithModules(ModuleTypeQueryBuilder moduleTypeQueryBuilder)
			{
				return WithObjectField("modules", moduleTypeQueryBuilder);
			}			
			
			public UserTypeQueryBuilder WithRewards(UserRewardTypeQueryBuilder userRewardTypeQueryBuilder)
			{
				return WithObjectField("rewards", userRewardTypeQueryBuilder);
			}			
			
			public UserTypeQueryBuilder WithSettings()
			{
				return WithScalarField("settings");
			}			
			
			/// <summary>
			/// websiteId also appears on GoalTypeQueryBuilder. Each builder selects its own copy
			/// independently.
			/// </summary>
			public UserTypeQueryBuilder WithWebsiteId()
			{
				return WithScalarField("websiteId");
			}			
			
			public UserTypeQueryBuilder WithWeight()
			{
				return WithScalarField("weight");
			}			
			
			
		}
		    /// <summary>
		    /// Covers the fields of a goal. availableGoal, user and userGoalDetails are object
		    /// fields, and the rest are scalars.
		    /// </summary>
		    public class GoalTypeQueryBuilder : GraphQlQueryBuilder<GoalTypeQueryBuilder>
		{
	
		    protected override System.Collections.Generic.IList<FieldMetadata> AllFields { get { return AllFieldMetadata; } }
		    
			/// <summary>
			/// The user entry points back to UserTypeQueryBuilder, which closes the cycle between
			/// users and goals.
			/// </summary>
			private static readonly FieldMetadata[] AllFieldMetadata = new FieldMetadata[]
			{
					new FieldMetadata { Name = "achieveDate" }, new FieldMetadata { Name = "availableGoal", IsComplex = true, QueryBuilderType = typeof(AvailableGoalTypeQueryBuilder) }, new FieldMetadata { Name = "creationDate" }, new FieldMetadata { Name = "id" }, new FieldMetadata { Name = "user", IsComplex = true, QueryBuilderType = typeof(UserTypeQueryBuilder) }, new FieldMetadata { Name = "userGoalDetails", IsComplex = true, QueryBuilderType = typeof(UserGoalDetailOutputTypeQueryBuilder) }, new FieldMetadata { Name = "userId" }, new FieldMetadata { Name = "websiteId" }
			};
			

			public GoalTypeQueryBuilder WithAchieveDate()
			{
				return WithScalarField("achieveDate");
			}			
			
			/// <summary>
			/// The nested builder chooses which fields of the available goal are returned,
			/// including its questions and, from there, their answers.
			/// </summary>
			public GoalTypeQueryBuilder WithAvailableGoal(AvailableGoalTypeQueryBuilder availableGoalTypeQueryBuilder)
			{
				return WithObjectField("availableGoal", availableGoalTypeQueryBuilder);
			}			
			
			public GoalTypeQueryBuilder WithCreationDate()
			{
				return WithScalarField("creationDate");
			}			
			
			public GoalTypeQueryBuilder WithId()
			{
				return WithScalarField("id");
			}			
			
			public GoalTypeQueryBuilder WithUser(UserTypeQueryBuilder userTypeQueryBuilder)
			{
				return WithObjectField("user", userTypeQueryBuilder);
			}			
			
			public GoalTypeQueryBuilder WithUserGoalDetails(UserGoalDetailOutputTypeQueryBuilder userGoalDetailOutputTypeQueryBuilder)
			{
				return WithObjectField("userGoalDetails", userGoalDetailOutputTypeQueryBuilder);
			}			
			
			public GoalTypeQueryBuilder WithUserId()
			{
				return WithScalarField("userId");
			}			
			
			public GoalTypeQueryBuilder WithWebsiteId()
			{
				return WithScalarField("websiteId");
			}			
			
			
		}
		    /// <summary>
		    /// Covers the fields of an available goal. questions is its only object field.
		    /// </summary>
		    public class AvailableGoalTypeQueryBuilder : GraphQlQueryBuilder<AvailableGoalTypeQueryBuilder>
		{
	
		    protected override System.Collections.Generic.IList<FieldMetadata> AllFields { get { return AllFieldMetadata; } }
		    
			private static readonly FieldMetadata[] AllFieldMetadata = new FieldMetadata[]
			{
					new FieldMetadata { Name = "behaviour" }, new FieldMetadata { Name = "id" }, new FieldMetadata { Name = "questions", IsComplex = true, QueryBuilderType = typeof(AvailableGoalQuestionTypeQueryBuilder) }, new FieldMetadata { Name = "sort" }, new FieldMetadata { Name = "title" }
			};
			

			public AvailableGoalTypeQueryBuilder WithBehaviour()
			{
				return WithScalarField("behaviour");
			}			
			
			public AvailableGoalTypeQueryBuilder WithId()
			{
				return WithScalarField("id");
			}			
			
			/// <summary>
			/// Passes a builder for questions, which can in turn take a builder for answers through
			/// WithAnswers, so one query can cover goal, questions and answers.
			/// </summary>
			public AvailableGoalTypeQueryBuilder WithQuestions(AvailableGoalQuestionTypeQueryBuilder availableGoalQuestionTypeQueryBuilder)
			{
				return WithObjectField("questions", availableGoalQuestionTypeQueryBuilder);
			}			
			
			public AvailableGoalTypeQueryBuilder WithSort()
			{
				return WithScalarField("sort");
			}			
			
			public AvailableGoalTypeQueryBuilder WithTitle()
			{
				return WithScalarField("title");
			}			
			
			
		}
		    /// <summary>
		    /// Covers the fields of a question. answers is its only object field.
		    /// </summary>
		    public class AvailableGoalQuestionTypeQueryBuilder : GraphQlQueryBuilder<AvailableGoalQuestionTypeQueryBuilder>
		{
	
		    protected override System.Collections.Generic.IList<FieldMetadata> AllFields { get { return AllFieldMetadata; } }
		    
			private static readonly FieldMetadata[] AllFieldMetadata = new FieldMetadata[]
			{
					new FieldMetadata { Name = "answers", IsComplex = true, QueryBuilderType = typeof(AvailableGoalQuestionAnswerTypeQueryBuilder) }, new FieldMetadata { Name = "id" }, new FieldMetadata { Name = "question" }, new FieldMetadata { Name = "sort" }
			};
			

			/// <summary>
			/// The nested builder decides which fields of each answer are returned.
			/// </summary>
			public AvailableGoalQuestionTypeQueryBuilder WithAnswers(AvailableGoalQuestionAnswerTypeQueryBuilder availableGoalQuestionAnswerTypeQueryBuilder)
			{
				return WithObjectField("answers", availableGoalQuestionAnswerTypeQueryBuilder);
			}			
			
			public AvailableGoalQuestionTypeQueryBuilder WithId()
			{
				return WithScalarField("id");
			}			
			
			public AvailableGoalQuestionTypeQueryBuilder WithQuestion()
			{
				return WithScalarField("question");
			}			
			
			public AvailableGoalQuestionTypeQueryBuilder WithSort()
			{
				return WithScalarField("sort");
			}			
			
			
		}
		
	   	/// <summary>
	   	/// Covers answer, customValue, id and sort, all of them scalars, so none of its methods
	   	/// takes a nested builder.
	   	/// </summary>
	   	public class AvailableGoalQuestionAnswerTypeQueryBuilder : GraphQlQueryBuilder<AvailableGoalQuestionAnswerTypeQueryBuilder>
		{
	
		    protected override System.Collections.Generic.IList<FieldMetadata> AllFields { get { return AllFieldMetadata; } }
		    
			private static readonly FieldMetadata[] AllFieldMetadata = new FieldMetadata[]
			{
					new FieldMetadata { Name = "answer" }, new FieldMetadata { Name = "customValue" }, new FieldMetadata { Name = "id" }, new FieldMetadata { Name = "sort" }
			};
			

			public AvailableGoalQuestionAnswerTypeQueryBuilder WithAnswer()
			{
				return WithScalarField("answer");
			}			
			
			public AvailableGoalQuestionAnswerTypeQueryBuilder WithCustomValue()
			{
				return WithScalarField("customValue");
			}			
			
			public AvailableGoalQuestionAnswerTypeQueryBuilder WithId()
			{
				return WithScalarField("id");
			}			
			
			public AvailableGoalQuestionAnswerTypeQueryBuilder WithSort()
			{
				return WithScalarField("sort");
			}			
			
			
		}
		    
		    /// <summary>
		    /// Covers id, question and response, all scalars, for the userGoalDetails field of
		    /// GoalTypeQueryBuilder.
		    /// </summary>
		    public class UserGoalDetailOutputTypeQueryBuilder : GraphQlQueryBuilder<UserGoalDetailOutputTypeQueryBuilder>
		{
	
		    protected override System.Collections.Generic.IList<FieldMetadata> AllFields { get { return AllFieldMetadata; } }
		    
			private static readonly FieldMetadata[] AllFieldMetadata = new FieldMetadata[]
			{
					new FieldMetadata { Name = "id" }, new FieldMetadata { Name = "question" }, new FieldMetadata { Name = "response" }
			};
			

			public UserGoalDetailOutputTypeQueryBuilder WithId()
			{
				return WithScalarField("id");
			}			
			
			public UserGoalDetailOutputTypeQueryBuilder WithQuestion()
			{
				return WithScalarField("question");
			}			
			
			public UserGoalDetailOutputTypeQueryBuilder WithResponse()
			{
				return WithScalarField("response");
			}			
			
			
		}
		    
		    /// <summary>
		    /// Holds a single scalar, login. An empty credential builder passed to WithCredential
		    /// therefore selects nothing unless WithLogin is called.
		    /// </summary>
		    public class CredentialTypeQueryBuilder : GraphQlQueryBuilder<CredentialTypeQueryBuilder>
		{
	
		    protected override System.Collections.Generic.IList<FieldMetadata> AllFields { get { return AllFieldMetadata; } }
		    
			private static readonly FieldMetadata[] AllFieldMetadata = new FieldMetadata[]
			{
					new FieldMetadata { Name = "login" }
			};
			

			public CredentialTypeQueryBuilder WithLogin()
			{
				return WithScalarField("login");
			}			
			
			
		}
		    
		    /// <summary>
		    /// Covers id and name, both scalars, for the modules field of UserTypeQueryBuilder.
		    /// </summary>
		    public class ModuleTypeQueryBuilder : GraphQlQueryBuilder<ModuleTypeQueryBuilder>
		{
	
		    protected override System.Collections.Generic.IList<FieldMetadata> AllFields { get { return AllFieldMetadata; } }
		    
			private static readonly FieldMetadata[] AllFieldMetadata = new FieldMetadata[]
			{
					new FieldMetadata { Name = "id" }, new FieldMetadata { Name = "name" }
			};
			

			public ModuleTypeQueryBuilder WithId()
			{
				return WithScalarField("id");
			}			
			
			/// <summary>
			/// Like every scalar method here, this passes only the field name, and the chained
			/// return lets it follow WithId in one expression.
			/// </summary>
			public ModuleTypeQueryBuilder WithName()
			{
				return WithScalarField("name");
			}			
			
			
		}
		
}
