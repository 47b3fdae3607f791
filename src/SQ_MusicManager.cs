/*
 * Extends BELREBEX_MusicManager with Inspector slots for menu and in-game level music, grouped
 * under a Music Tracks header. It declares no behaviour of its own.
 */
using UnityEngine;

public class SQ_MusicManager : BELREBEX_MusicManager 
{
	[Header("Music Tracks")]
	public AudioClip studioLoading;
	public AudioClip titleTrack;
	public AudioClip mainMenuTrack;
	public AudioClip optionsMenuTrack;
	public AudioClip aboutMenuTrack;
	public AudioClip characterSelectTrack;
	public AudioClip levelSelectTrack;
	public AudioClip inGmEvergreenForest;
	public AudioClip inGmAutumnForest;
	public AudioClip inGmSandDunes;
	public AudioClip inGmSnowCaps;
}
