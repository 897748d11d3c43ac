// Stand-in for Unity's Social API (Game Center), written for this project: scores are kept in memory.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms
{
    public interface IScore { }

    public interface ILocalUser
    {
        void Authenticate(Action<bool> callback);
    }

    public interface ILeaderboard
    {
        string id { get; set; }
        IScore[] scores { get; }
        void LoadScores(Action<bool> callback);
    }
}

namespace UnityEngine
{
    public static class Social
    {
        // Board id -> reported scores, boards in the order first reported.
        static readonly Dictionary<string, List<long>> boards = new Dictionary<string, List<long>>();
        static readonly List<string> boardOrder = new List<string>();
        static readonly ILocalUser user = new LocalUser();

        public static ILocalUser localUser => user;

        public static ILeaderboard CreateLeaderboard() => new Leaderboard();

        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            board ??= "";
            if (!boards.TryGetValue(board, out var list))
            {
                boards[board] = list = new List<long>();
                boardOrder.Add(board);
            }
            list.Add(score);
            callback?.Invoke(true);
        }

        /// <summary>
        /// Writes each board's scores, highest first, as text to Engine.Out instead of opening a
        /// leaderboard view.
        /// </summary>
        public static void ShowLeaderboardUI()
        {
            if (boardOrder.Count == 0) { Engine.Out.WriteLine("leaderboard: no scores"); return; }
            foreach (string b in boardOrder)
                Engine.Out.WriteLine("leaderboard " + b + ": " + string.Join(", ", Sorted(b)));
        }

        internal static void Reset() { boards.Clear(); boardOrder.Clear(); }

        // Highest score first.
        internal static long[] Sorted(string board) =>
            board != null && boards.TryGetValue(board, out var list) ? list.OrderByDescending(s => s).ToArray() : new long[0];

        sealed class LocalUser : ILocalUser
        {
            /// <summary>
            /// Always reports success at once, with no sign-in step that could fail.
            /// </summary>
            public void Authenticate(Action<bool> callback) => callback?.Invoke(true);
        }

        sealed class Leaderboard : ILeaderboard
        {
            public string id { get; set; }
            public IScore[] scores { get; private set; } = new IScore[0];

            public void LoadScores(Action<bool> callback)
            {
                long[] kept = Sorted(id);
                var result = new IScore[kept.Length];
                for (int i = 0; i < kept.Length; i++) result[i] = new Score(id, kept[i], i + 1);
                scores = result;
                callback?.Invoke(true);
            }
        }

        sealed class Score : IScore
        {
            readonly string board; readonly long value; readonly int rank;
            public Score(string board, long value, int rank) { this.board = board; this.value = value; this.rank = rank; }
            public override string ToString() => "Rank: '" + rank + "' Value: '" + value + "' Category: '" + board + "'";
        }
    }
}
