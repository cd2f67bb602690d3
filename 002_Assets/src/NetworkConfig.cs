/*
 * Holds the queue capacity, the socket buffer sizes in bytes, and the switch for outgoing
 * encryption.
 */
using UnityEngine;

public class NetworkConfig
{
    public const int MAX_MESSAGE_IN_QUEUE = 2048;
    public const int RECV_BUF_SIZE = 1024 * 64;        // bytes
    public const int SEND_BUF_SIZE = 1024 * 32;

    public static bool EnableEncrypt = true;
}
