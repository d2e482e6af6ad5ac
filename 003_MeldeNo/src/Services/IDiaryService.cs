/*
 * Contract for reading diary entries over a date range and saving a selected day's entries.
 */
using GraphQL;
using MeldeNo.Models;
using MeldeNo.Utilities;
using TalmeTix.SDK.GraphQL;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace MeldeNo.Services
{
	public interface IDiaryService
	{
		/// <summary>
		/// Both filters default to null, narrowing by entry id or behaviour type only when given.
		/// </summary>
		Task<List<UserDiaryType>> GetDiariesAsync(DateTime fromDate, DateTime toDate, int? userDiaryId = null, EBehaviourType? behaviourType = null);

        Task<bool> InsertTodaysDiariesAsync(IEnumerable<UserDiaryInput> diaries, DateTime selectedDate);

	}
}
