// Stand-in for DOTween (DG.Tweening): the scenes' DOTween tweens are set up in the editor under an
// id and the scripts only play and pause them by id, so this keeps which ids are playing.
using System.Collections.Generic;

namespace DG.Tweening
{
    public static class DOTween
    {
        public static HashSet<object> playing = new HashSet<object>();

        public static int Play(object id) => playing.Add(id) ? 1 : 0;
        public static int Pause(object id) => playing.Remove(id) ? 1 : 0;
    }
}
