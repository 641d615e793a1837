/*
 * Holds ranking rows as plain data: RankingTable wraps an array of Status entries plus two flags,
 * and each Status carries one player's ids, country, name, score counters and a timestamp.
 */
using UnityEngine;
using System;
using Cross.WebService;

namespace Cross
{
	public class RankingTable
	{

		public RankingTable.Status[] list;
		public bool status;
		public bool eof;

		public RankingTable ()
		{
		}

		/// <summary>
		/// Stores the params array itself as list, so a caller passing an existing array shares it.
		/// </summary>
		public RankingTable (params RankingTable.Status[] status)
		{
			list = status;
		}

		public class Status
		{

			public string generateId;

			public string publicId;

			public string countryCode;

			public string userName;

			public int score;

			public int daily;

			public int count;

			public int int01;

			public int int02;

			public int int03;

			public DateTime dateTime;

			public Status ()
			{
			}

			public Status (string generateId, string publicId, string countryCode, string userName, int score, int daily, int count, int int01, int int02, int int03, DateTime dateTime)
			{
				this.generateId = generateId;
				this.publicId = publicId;
				this.countryCode = countryCode;
				this.userName = userName;
				this.score = score;
				this.daily = daily;
				this.count = count;
				this.int01 = int01;
				this.int02 = int02;
				this.int03 = int03;
				this.dateTime = dateTime;
			}
		}
	}
}
