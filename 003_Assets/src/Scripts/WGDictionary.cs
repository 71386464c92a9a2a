/*
 * Loads a word list on first request and hands out random words within a length range. LoadWords
 * looks for the file beside the assembly, then in the app's base directory, and keeps each
 * trimmed, lowercased, a-z-only word once. GetRandomWord filters by length on every call and picks
 * uniformly with Unity's Random.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.IO;

namespace WordGames
{
	// The word list of the games: words.txt (one word a line), shipped beside the game's assembly.
	// Only lowercase a-z words are kept, as LetterTile and Keyboard index letters from 'a'.
	public static class WGDictionary
	{
		public const string WORD_LIST_FILE = "words.txt";

		/// <summary>
		/// Null means not loaded yet; a missing file leaves an empty list, so later calls throw
		/// instead of retrying the load.
		/// </summary>
		private static List<string> m_words = null;

		private static void LoadWords()
		{
			m_words = new List<string>();
			string path = Path.Combine(Path.GetDirectoryName(typeof(WGDictionary).Assembly.Location), WORD_LIST_FILE);
			if(!File.Exists(path)) {
				path = Path.Combine(AppContext.BaseDirectory, WORD_LIST_FILE);
			}
			if(!File.Exists(path)) {
				Debug.Log("WGDictionary: no word list at " + path);
				return;
			}
			foreach(string line in File.ReadAllLines(path)) {
				string word = line.Trim().ToLowerInvariant();
				// "Cat" and "cat " both become "cat" and are kept once.
				if(word.Length > 0 && IsLowercaseLetters(word) && !m_words.Contains(word)) {
					m_words.Add(word);
				}
			}
			Debug.Log("WGDictionary: " + m_words.Count + " words");
		}

		private static bool IsLowercaseLetters(string word)
		{
			for(int i = 0; i < word.Length; i++) {
				if(word[i] < 'a' || word[i] > 'z') return false;
			}
			return true;
		}

		public static string GetRandomWord(int maxLength)
		{
			return GetRandomWord(maxLength, 1);
		}

		public static string GetRandomWord(int maxLength, int minLength)
		{
			if(m_words == null) {
				LoadWords();
			}
			List<string> candidates = new List<string>();
			for(int i = 0; i < m_words.Count; i++) {
				if(m_words[i].Length >= minLength && m_words[i].Length <= maxLength) {
					candidates.Add(m_words[i]);
				}
			}
			if(candidates.Count == 0) {
				throw new InvalidOperationException("WGDictionary: no word of " + minLength + " to " + maxLength + " letters in " + WORD_LIST_FILE);
			}
			// The integer Range excludes its maximum, so indices run from 0 to Count-1.
			return candidates[UnityEngine.Random.Range(0, candidates.Count)];
		}

		public static string ReverseString(string word)
		{
			char[] letters = word.ToCharArray();
			Array.Reverse(letters);
			return new string(letters);
		}
	}
}
