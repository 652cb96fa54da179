/*
 * Keeps OlympicData in step with a TCP server from a background thread that wakes each second and
 * polls about once a minute. A check request fetches the server's data version, and when it
 * differs from olyData.dataVersion, get requests page through the event results and each one goes
 * straight into olyData. The worker then publishes the new version in saveDataVersion.
 * updateTimer, running on the main thread, applies it, saves, and notifies the EventManager. Every
 * frame has an 8-byte little-endian header: SIGN, a 16-bit type and a 16-bit payload size.
 */
using System.Net.Sockets;
using System.Text;
using System.Threading;
using UnityEngine;


public class Network
{
    /// <summary>
    /// The first four bytes of every frame; waitAnswer rejects replies that lack it.
    /// </summary>
    private const uint SIGN        = 0xffaaffccu;
    /// <summary>
    /// readDynStr and readResult check their offsets against this size.
    /// </summary>
    private const uint BUFFER_SIZE = 50000;
    private const ushort TYPEERROR = 1;
    private const ushort TYPECHECK = 2;
    private const ushort TYPEGET   = 3;

    private TcpClient sock;
    private NetworkStream stream;
    private bool updated = false;
    private int bufferPos = 0;
    private Thread thread;

    /// <summary>
    /// Starts above 60 so the worker's first pass fetches at once; updateTimer adds frame time and
    /// the worker resets it after each attempt.
    /// </summary>
    private double timePool = 100;
    /// <summary>
    /// Handoff from worker to main thread; zero means nothing is pending, and updateTimer clears it
    /// after applying.
    /// </summary>
    uint saveDataVersion = 0;
    uint netDataVersion;

    private bool running = true;

    private OlympicData olyData;
    private EventManager manager;

    /// <summary>
    /// One buffer holds both the outgoing frame and the incoming reply, so each request overwrites
    /// the previous reply.
    /// </summary>
    byte[] buffer = new byte[BUFFER_SIZE];

    public int initialize(OlympicData data, EventManager em)
    {
        olyData = data;
        manager = em;
        thread = new Thread(updateThread);
        if (thread != null)
            thread.Start();
        return 0;
    }

    /// <summary>
    /// The worker sees this after its current pass and one-second sleep, then exits.
    /// </summary>
    public void stop()
    {
        running = false;
    }

    //--------------------------

    private void writeUInt32(uint value)
    {
        // Low byte first: 0x0102 is written as 02 01.
        buffer[bufferPos] = (byte)(value & 0xff);
        buffer[bufferPos + 1] = (byte)((value >> 8) & 0xff);
        buffer[bufferPos + 2] = (byte)((value >> 16) & 0xff);
        buffer[bufferPos + 3] = (byte)((value >> 24) & 0xff);
        bufferPos += 4;
    }

    /// <summary>
    /// Only the low 16 bits of the value are written.
    /// </summary>
    private void writeUInt16(uint value)
    {
        buffer[bufferPos] = (byte)(value & 0xff);
        buffer[bufferPos + 1] = (byte)((value >> 8) & 0xff);
        bufferPos += 2;
    }

    private uint readUInt32(int pos)
    {
        uint ret = buffer[pos + 3];
        ret <<= 8;
        ret |= buffer[pos + 2];
        ret <<= 8;
        ret |= buffer[pos + 1];
        ret <<= 8;
        ret |= buffer[pos];
        return ret;
    }

    private ushort readUInt16(int pos)
    {
        ushort ret = buffer[pos + 1];
        ret <<= 8;
        ret |= buffer[pos];
        return ret;
    }

    /// <summary>
    /// Reads the header and then the payload into buffer from offset 0 and sets type. Returns
    /// header plus payload length (8 when empty), -1 if the header read fails, -2 on a bad SIGN
    /// with the socket left open, or -3 if the payload read fails.
    /// </summary>
    private int waitAnswer(ref ushort type)
    {
        int n;
        int pos = 0;
        do
        {
            try
            {
                // Asks only for the missing header bytes so that no payload is consumed yet; a
                // zero-byte Read means the peer closed.
                n = stream.Read(buffer, pos, 8 - pos);
                if (n == 0)
                    n = -1;
            } catch (System.Exception) {
                n = -1;
            }
            if (n > 0)
                pos += n;
            else if (n < 0)
            {
                sock.Close();
                sock = null;
                return -1;
            }
        } while (pos < 8);
        if (readUInt32(0) != SIGN)
        {
            Debug.Log("Sign error " + readUInt32(0));
            return -2;
        }
        type = readUInt16(4);
        int size = readUInt16(6);
        if (size == 0)
            return 8;
        // Turns payload length into an end position: a 10-byte payload reads until pos reaches 18.
        size += 8;
        do
        {
            try
            {
                n = stream.Read(buffer, pos, size - pos);
            } catch (System.Exception) {
                n = -1;
            }
            if (n > 0)
                pos += n;
            else
            {
                sock.Close();
                sock = null;
                return -3;
            }
        } while (pos < size);
        return size;
    }

    /// <summary>
    /// A failed write closes and drops sock, so the next checkConnect builds a new TcpClient.
    /// </summary>
    private int SendMessage()
    {
        try
        {
            stream.Write(buffer, 0, bufferPos);
        }
        catch (System.Exception)
        {
            sock.Close();
            sock = null;
            return -1;
        }
        return 0;
    }

    /// <summary>
    /// Sends a check frame with an empty payload and reads the server version from the first four
    /// payload bytes; true only when it differs from olyData.dataVersion.
    /// </summary>
    private bool needUpdate()
    {
        ushort type = 0;

        if (!checkConnect())
            return false;

        bufferPos = 0;
        writeUInt32(SIGN);
        writeUInt16(TYPECHECK);
        writeUInt16(0);
        if (SendMessage() != 0)
            return false;
        int s = waitAnswer(ref type);
        if (s < 0)
        {
            Debug.Log("waitAnswer " + s);
            return false;
        }
        if (type != TYPECHECK)
            return false;
        if (s < 4 + 4 + 2)
            return false;

        Debug.Log("change code " + readUInt32(4 + 4));

        netDataVersion = readUInt32(4 + 4);
        if (netDataVersion != olyData.dataVersion)
            return true;
        return false;
    }

    /// <summary>
    /// A byte of 255 marks an absent id and becomes -1.
    /// </summary>
    private int translateFFId(byte value)
    {
        if (value == 255)
            return -1;
        return value;
    }

    /// <summary>
    /// Reads a length byte and then that many UTF-8 bytes; "abc" takes 4 bytes. An empty string
    /// still advances offset by one, and an out-of-range value returns empty without moving offset.
    /// </summary>
    private string readDynStr(ref int offset)
    {
        if (offset + 1 > BUFFER_SIZE)
        {
            Debug.Log("offset esquisito B " + offset);
            return string.Empty;
        }
        string ret = string.Empty;
        byte strSize = buffer[offset];
        if (strSize != 0)
        {
            if (offset + 1 + strSize > BUFFER_SIZE)
            {
                Debug.Log("string size esquisito size " + strSize + " offset " + offset);
                return string.Empty;
            }
            ret = Encoding.UTF8.GetString(buffer, offset + 1, strSize);
        }
        offset += strSize + 1;
        return ret;
    }

    /// <summary>
    /// Reads an 8-byte fixed block (hour, day, realized flag, three winner countries, arena) and
    /// then four length-prefixed strings; eventId is firstId plus the record's index in the page.
    /// </summary>
    private void readResult(ushort firstId, int pos, ref int offset)
    {
        OlympicResult rs = new OlympicResult();
        if (offset + 13 > BUFFER_SIZE)
        {
            Debug.Log("offset esquisito A " + offset);
            return;
        }
        rs.eventId = firstId + pos;
        rs.hour = readUInt16(offset);
        rs.day = buffer[offset + 2];
        rs.realized = buffer[offset + 3] != 0;
        rs.firstWinnerCountry = translateFFId(buffer[offset + 4]);
        rs.secondWinnerCountry = translateFFId(buffer[offset + 5]);
        rs.thirdWinnerCountry = translateFFId(buffer[offset + 6]);
        rs.arena = translateFFId(buffer[offset + 7]);
        offset += 8;


        rs.firstWinnerName = readDynStr(ref offset);
        rs.secondWinnerName = readDynStr(ref offset);
        rs.thirdWinnerName = readDynStr(ref offset);
        rs.transmition = readDynStr(ref offset);

        if (olyData != null)
            olyData.updateOlyResult(rs);
    }

    /// <summary>
    /// Runs on the main thread each frame. When the worker has published a version, it stores the
    /// version, rebuilds the medal table, sorts, saves, flags the manager and clears the handoff.
    /// </summary>
    public void updateTimer()
    {
        timePool += Time.deltaTime;
        if (saveDataVersion != 0)
        {
            olyData.dataVersion = saveDataVersion;
            olyData.mountMedalTable();
            olyData.sortEvents();
            olyData.saveData();
            if (manager != null)
                manager.setToUpdate();
            saveDataVersion = 0;
        }
    }

    /// <summary>
    /// timePool is reset whether the update succeeded, failed or was not needed, so the next try is
    /// about 60 seconds of frame time later.
    /// </summary>
    private void updateThread()
    {
        do
        {
            if (timePool > 60)
            {
                updateData();
                timePool = 0;
            }
            Thread.Sleep(1000);
        } while (running);
    }

    /// <summary>
    /// Requests pages by first wanted event id, starting at 1. Each reply holds firstId, a count
    /// whose high bit marks the last page, and the records; the next request starts at firstId +
    /// count. An early return leaves saveDataVersion unset, while both breaks still publish the
    /// version.
    /// </summary>
    private void updateData()
    {
        if (!needUpdate())
            return;

        uint offsetEvent = 1;

        ushort type = 0;
        int len;
        ushort num, firstId;
        bool ready = false;
        int pos, offset;
        int loopCount = 0;
        do
        {
            bufferPos = 0;
            writeUInt32(SIGN);
            writeUInt16(TYPEGET);
            // Payload size: the single 16-bit start id.
            writeUInt16(2);
            writeUInt16(offsetEvent);
            len = SendMessage();
            if (len < 0)
                return;
            len = waitAnswer(ref type);
            // Needs at least the header plus firstId and count, 12 bytes.
            if (len < 4 + 4 + 2 + 2)
            {
                Debug.Log("waitAnswer " + len);
                return;
            }
            firstId = readUInt16(4 + 4);
            num = readUInt16(4 + 4 + 2);
            // 0x8005 means last page with 5 results.
            ready = (num & 0x8000) != 0;
            num &= 0x7fff;
            if (num > 1000)
            {
                Debug.Log("Count esquisito " + num);
                break;
            }
            offset = 4 + 4 + 2 + 2;
            for (pos = 0; pos < num; pos++)
                readResult(firstId, pos, ref offset);
            offsetEvent = (uint)(firstId + num);

            loopCount++;
            // Caps a download at 101 requests.
            if (loopCount > 100)
                break;

        } while (ready == false);

        saveDataVersion = netDataVersion;
    }

    /// <summary>
    /// Gets the stream once per connection; the 10-second ReadTimeout makes a stalled Read throw,
    /// which waitAnswer turns into failure.
    /// </summary>
    private bool checkStream()
    {
        if (stream != null)
            return true;
        stream = sock.GetStream();
        if (stream == null)
            return false;
        stream.ReadTimeout = 10000;
        return true;
    }

    /// <summary>
    /// Reuses a connected socket; otherwise connects to ServerConfig.address on port 5556 and
    /// clears stream so checkStream fetches the new one. A failed Connect keeps the same TcpClient
    /// for the next try.
    /// </summary>
    public bool checkConnect()
    {
        if (sock == null)
            sock = new TcpClient();
        if (sock == null)
            return false;
        if (sock.Connected)
            return checkStream();
        try
        {
            Debug.Log("Reconectando");
            sock.Connect(ServerConfig.address, 5556);
            stream = null;
        }
        catch (System.Exception)
        {
            Debug.Log("Fail to connect");
            return false;
        }
        return checkStream();
    }
}
