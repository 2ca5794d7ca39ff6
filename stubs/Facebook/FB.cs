// Stand-in for the Facebook SDK (sign-in, scores, feed): no network. Login signs in the one local
// account; scores and posts are kept in memory; GetScores answers on a later frame.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class FB
{
    // The local account: a setting of the stand-in.
    public static string UserId = "1000", UserName = "Player";
    public static readonly List<string> Posts = new List<string>();
    static readonly Dictionary<string, int> scores = new Dictionary<string, int>();

    public static void Login(Action<string> callback) { callback(UserId); }

    public static void PostScore(string userId, int score) { scores[userId] = score; }

    public static void Feed(string userId, string message)
    {
        Posts.Add(message);
        Debug.Log("[facebook feed of " + userId + ": " + message + "]");
    }

    public static void GetScores(Action<List<(string id, string name, int score)>> callback)
    {
        var list = scores.OrderByDescending(s => s.Value).Select(s => (s.Key, s.Key == UserId ? UserName : s.Key, s.Value)).ToList();
        Engine.Later(() => callback(list));
    }

    internal static void Reset()
    {
        Posts.Clear();
        scores.Clear();
    }
}
