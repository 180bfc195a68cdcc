/*
 * Holds one leaderboard row's name and score as display text.
 */
using UnityEngine;

public class DuLieuDiemCao {
	public string Name{get;set;}
	public string Score{get;set;}
}
