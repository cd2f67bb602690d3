/*
 * Three timing loops, one each for Vector3, Quaternion and Vector2 arithmetic. Each method starts
 * a Stopwatch, runs 100,000 iterations of an add or multiply followed by a dot product, and then
 * stops the watch.
 */
using System.Diagnostics;
using UnityEngine;

namespace HotFix_Project
{
    class TestValueType
    {
        public static void RunTest()
        {
            var sw = new Stopwatch();
            var a = new Vector3(1, 2, 3);
            sw.Start();
            float dot = 0;
            for (int i = 0; i < 100000; i++)
            {
                a += Vector3.one;
                // Any dot product with Vector3.zero is 0, so dot stays 0. The Dot call still runs
                // on every pass.
                dot += Vector3.Dot(a, Vector3.zero);
            }
            sw.Stop();
        }

        public static void RunTest2()
        {
            var sw = new Stopwatch();
            var a = new Quaternion(1, 2, 3, 4);
            var b = Quaternion.identity;
            var euler = new Vector3(2, 3, 4);
            sw.Start();
            // Quaternion.Euler is called after sw.Start, so the Euler conversion falls inside the
            // timed span.
            var rot = Quaternion.Euler(euler);
            float dot = 0;
            for (int i = 0; i < 100000; i++)
            {
                // Each pass multiplies a by the same rotation, so a builds up 100,000 successive
                // rotations.
                a *= rot;
                dot += Quaternion.Dot(a, b);
            }
            sw.Stop();
        }

        public static void RunTest3()
        {
            var sw = new Stopwatch();
            var a = new Vector2(1, 2);
            sw.Start();
            float dot = 0;
            for (int i = 0; i < 100000; i++)
            {
                a += Vector2.one;
                // Like the Vector3 case, the dot with Vector2.zero adds 0 on every pass.
                dot += Vector2.Dot(a, Vector2.zero);
            }
            sw.Stop();
        }
    }
}
