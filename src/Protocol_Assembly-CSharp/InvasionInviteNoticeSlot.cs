/*
 * Shows a timed invasion-boss invite notice. Init sets the label, keeps the invite and loads the
 * display time. Update counts that time down and destroys the notice. The accept handler sends the
 * invite's boss_userid and seq back to the server.
 */
using UnityEngine;

public class InvasionInviteNoticeSlot : MonoBehaviour
{
    public UILabel title;
    private float interval;
    private S2C_InvasionInvite info;

    public void Init(string title, S2C_InvasionInvite info)
    {
        this.title.text = title;
        this.info = info;

        interval = GlobalTable.GetNote("InvasionBoss_InvitePushDisplay");
    }

    void Update()
    {
        // If Init has not run before the first Update, interval is still 0, so the notice destroys
        // itself on that first frame.
        interval -= Time.deltaTime;
        if (interval <= 0f)
        {
            Destroy(gameObject);
        }
    }

    public void OnClickAccpet()
    {
        C2S_InvasionAcceptOrRefuse data = new C2S_InvasionAcceptOrRefuse();
        // Type 1 is the value this accept handler sends; the boss_userid and seq are copied from
        // the stored invite so the server can match the reply to that invite.
        data.type = 1;
        data.boss_userid = info.boss_userid;
        data.seq = info.seq;
        CPacket to = new CPacket();
        to.AddBsonPacket(data, PacketType.invasionboss_friendboss);
        ClientSocket.Instance.SendPacketWaitRequest(to);

        Destroy(gameObject);
    }

    public void OnClickRefresh()
    {
        Destroy(gameObject);
    }
}
