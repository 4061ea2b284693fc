/*
 * Contract implemented by MusicService. GetMusic and GetMucisIfExist take a string that may be an
 * OtherUrl value or a numeric MusicID.
 */
using System.Collections.Generic;
using Models.Entities;

namespace Models.Interface
{
    public interface IMusic
    {
        List<Music> GetMusicList();
        int GetMusicCount();
        Music GetMusic(string value);
        int DelMusic(int MusicID);
        int AddMusic(Music music);
        int UpdateMusic(Music music);
        int GetMucisIfExist(string value);
    }
}
