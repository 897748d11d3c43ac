/*
 * Computes candidate support positions around the ball for AI cars, on a field bounded by two goal
 * positions and left and right edge points. calculateAvailablePointsInAssistRectangle builds three
 * x lines and three z lines centred on the ball and shifts them back inside the field. It can also
 * place marker transforms on the nine line crossings. It then splits the grid into four cells and
 * passes each to calculatePossibleAvailableAssistPointsDetail, which picks a point by opponent
 * distances. The other two methods sample finer point grids inside a single rectangle.
 */
using System.Collections;
using UnityEngine;

public class AIPositionGenerator : MonoBehaviour {

    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
    /// <summary>
    /// Returns four points, one per grid cell. jOppCarPlayers must hold at least gCarCount entries,
    /// because every cell reads that many.
    /// </summary>
    public static Vector3[] calculateAvailablePointsInAssistRectangle (float xPercentage, float zPercentage,  Vector3 ballPosition, Vector3 myKalePos, Vector3 oppKalePos, Vector3 leftPos, Vector3 rightPos, Vector3 middlePos, int gCarCount, JCarPlayer[] jCarPlayers, JCarPlayer[] jOppCarPlayers, Transform[] siluetObjects)
    {
        // ball must be on the middle line

        int xZoneCount = 2;

        // Becomes -1 when the opposing goal has the smaller x, so positive steps point from the
        // own goal toward the opposing one.
        int directionX = 1;     // if rect is like )
        int directionZ = 1;     // if my kale on the right conner

        if (oppKalePos.x < myKalePos.x)
        {
            directionX = -1;    // if rect is like (   
        }
        if (leftPos.z < rightPos.z)
        {
            directionZ = -1;    // if my kale on the left Conner
        }


        // After this block directionZ points from the ball's half toward the other half. With
        // leftPos.z 20, rightPos.z -20, middle z 0 and ball z -5, the ball is on the right half
        // and directionZ stays 1, so the grid grows toward larger z.
        bool isBallOnTheRightSide = true;    // else it is on the left
        if (directionZ == 1)
        {
            if (ballPosition.z < middlePos.z)
            {
                isBallOnTheRightSide = true;
            }
            else
            {
                isBallOnTheRightSide = false;
                directionZ = -1;
            }
        }
        else
        {
            if (ballPosition.z > middlePos.z)
            {
                isBallOnTheRightSide = true;
            }
            else
            {
                isBallOnTheRightSide = false;
                directionZ = 1;
            }

        }
        
        float xDistance = Mathf.Abs(oppKalePos.x - myKalePos.x);
        float zDistance = Mathf.Abs(leftPos.z - rightPos.z);
        float[] xValues = new  float[xZoneCount + 1];
        float[] zValues = new float[xZoneCount + 1];
        for (int i = 0; i < xZoneCount +1; i++)
        {
            // Each axis gets lines at ball minus step, ball, and ball plus step along its
            // direction, with step = distance * percentage / 4. For example, xDistance 100,
            // xPercentage 0.4, ball x 50 and directionX 1 give 40, 50, 60.
            xValues[i] = ballPosition.x + (i - 1) * (xDistance * xPercentage / (2*xZoneCount)) * directionX;
            zValues[i] = ballPosition.z + (i - 1) * (zDistance * zPercentage / (2*xZoneCount)) * directionZ;

        }

        // If the line nearest the own goal lies past it, all lines slide so xValues[0] sits on the
        // own goal. Otherwise, if the far line passes the opposing goal, they slide back so the
        // last line sits on it. Only one shift runs, so a grid wider than the field still passes
        // the opposing goal.
        if ((directionX == 1 && xValues[0] < myKalePos.x) || (directionX == -1 && xValues[0] > myKalePos.x))
        {
            float difference = myKalePos.x - xValues[0];
            for (int i = 0; i < xZoneCount + 1; i++)
            {
                xValues[i] += difference;
            }
        }
        else if ((directionX == 1 && xValues[xValues.Length - 1] > oppKalePos.x) || (directionX == -1 && xValues[xValues.Length - 1] < oppKalePos.x))
       {
            float difference = xValues[xValues.Length - 1] - oppKalePos.x;
            for (int i = 0; i < xZoneCount + 1; i++)
            {
                xValues[i] -= difference;
            }
        }

        // zValues[0] lies on the side of the ball's own edge, so it is clamped against that edge
        // (rightPos on the right half, leftPos on the left) and the last line against the opposite
        // edge.
        if (isBallOnTheRightSide)
        {
            if ((directionZ == 1 && zValues[0] < rightPos.z) || (directionZ == -1 && zValues[0] > rightPos.z))
            {
                float difference = rightPos.z - zValues[0];
                for (int i = 0; i < xZoneCount + 1; i++)
                {
                    zValues[i] += difference;
                }


            }
            else if ((directionZ == 1 && zValues[zValues.Length - 1] > leftPos.z) || (directionZ == -1 && zValues[zValues.Length - 1] < leftPos.z))
            {
                float difference = zValues[zValues.Length - 1] - leftPos.z;
                for (int i = 0; i < xZoneCount + 1; i++)
                {
                    zValues[i] -= difference;
                }
            }

        } // it means that ball is in the right side
        else
        {
            if ((directionZ == 1 && zValues[0] < leftPos.z) || (directionZ == -1 && zValues[0] > leftPos.z))
            {
                float difference = leftPos.z - zValues[0];
                for (int i = 0; i < xZoneCount + 1; i++)
                {
                    zValues[i] += difference;
                }


            }
            else if ((directionZ == 1 && zValues[zValues.Length - 1] > rightPos.z) || (directionZ == -1 && zValues[zValues.Length - 1] < rightPos.z))
            {
                float difference = zValues[zValues.Length - 1] - rightPos.z;
                for (int i = 0; i < xZoneCount + 1; i++)
                {
                    zValues[i] -= difference;
                }
            }



        }




        if (siluetObjects != null)
        {
            for (int i = 0; i < siluetObjects.Length; i++)
            {
                // Marker i gets x line i/3 and z line i%3 and keeps its own height, so at most
                // nine markers fit the three lines.
                siluetObjects[i].position = new Vector3(xValues[Mathf.FloorToInt(i / 3)], siluetObjects[i].position.y, zValues[(i % 3)]);

            }

        }


        // Cell i spans x lines i/2 to i/2+1 and z lines i%2 to i%2+1. For example, cell 3 covers
        // xValues[1..2] and zValues[1..2]. Bounds follow the direction signs, so a min argument
        // may exceed its max.
        Vector3[] availablePositions = new Vector3[xZoneCount*xZoneCount];
        for (int i = 0; i < xZoneCount* xZoneCount; i++)
        {
            availablePositions[i] = calculatePossibleAvailableAssistPointsDetail(2, gCarCount, jOppCarPlayers
                , xValues[Mathf.FloorToInt(i / xZoneCount)], xValues[Mathf.FloorToInt(i / xZoneCount) + 1], zValues[(i % xZoneCount)], zValues[(i % xZoneCount) + 1]);
        }
        return availablePositions;
    }
    /// <summary>
    /// Picks one of the cell's four corners by opponent distances in the XZ plane and returns the
    /// point halfway between that corner and the cell centre. For corner 0, every opponent
    /// overwrites the pick, which leaves the distance to opponent gCarCount-1. A later corner wins
    /// when an opponent is at least that far but closer than the diagonal. With gCarCount 0 nothing
    /// is picked, minVector stays at the origin, and the result is half the centre vector.
    /// </summary>
    public static Vector3 calculatePossibleAvailableAssistPointsDetail(int segmentCount, int gCarCount, JCarPlayer[] jOppCarPlayers, float minX, float maxX, float minZ, float maxZ)
    {
        Vector3[] cornerVectors = new Vector3[4];
        cornerVectors[0] = new Vector3(minX, 0, minZ);
        cornerVectors[1] = new Vector3(minX, 0, maxZ);
        cornerVectors[2] = new Vector3(maxX, 0, minZ);
        cornerVectors[3] = new Vector3(maxX, 0, maxZ);

        Vector3 minVector = new Vector3();

        float diagonalDistance = Vector3.Distance(new Vector3(minX, 0, minZ), new Vector3(maxX, 0, maxZ));
        Vector3 middleVector = (cornerVectors[0] + cornerVectors[3])/2f;


        float distance = 0f;

        for (int i = 0; i < cornerVectors.Length; i++)
        {
            for (int j = 0; j < gCarCount; j++)
            {
                float oppDistance = Vector3.Distance(new Vector3(jOppCarPlayers[j].transform.position.x,0, jOppCarPlayers[j].transform.position.z), cornerVectors[i]);
                if( i== 0 || ( distance <= oppDistance && oppDistance < diagonalDistance))
                {
                    distance = oppDistance;
                    minVector = cornerVectors[i];
                }
            }

        }
        return (minVector + middleVector) / 2f;
    }

    /// <summary>
    /// Samples the centres of a segmentCount by segmentCount grid and keeps one by the same
    /// at-least-as-far-but-under-diagonal rule. Here the first opponent of every sample always
    /// overwrites the pick, and distances use full 3D positions.
    /// </summary>
    public static Vector3 calculatePossibleAvailableAssistPointsDetailOldy22(int segmentCount,  int gCarCount, JCarPlayer[] jOppCarPlayers, float minX, float maxX, float minZ, float maxZ)
    {       
        float segmentX = 1f * segmentCount;
        float segmentZ = 1f * segmentCount;
        float dX = (maxX - minX) / segmentX;
        float dZ = (maxZ - minZ) / segmentZ;
        float diagonalDistance = Vector3.Distance(new Vector3(minX, 0, minZ), new Vector3(maxX, 0, maxZ));
        Vector3 possibleVector = new Vector3();

        float distance = 0f;

        for (int i = 0; i < (segmentX) * segmentZ; i++)
        {
            Vector3 v = new Vector3();
            // x follows i % segmentX and z follows i / segmentZ. With segmentCount 2, i = 3 gives
            // the centre of the upper-x, upper-z cell.
            v.x = minX + dX / 2 + dX * (i % segmentX);
            v.y = 0;
            v.z = minZ + dZ / 2 + dZ * Mathf.FloorToInt(i / segmentZ);
            for (int j = 0; j < gCarCount; j++)
            {
                float oppDistance = Vector3.Distance(jOppCarPlayers[j].transform.position, v);
                if (j == 0 || ( distance <= oppDistance && oppDistance < diagonalDistance))
                {
                    distance = oppDistance;
                    possibleVector = v;
                }
            }

        }

        return possibleVector;

    }

    /// <summary>
    /// Scores the centres of a 4 by 5 grid by each point's nearest-opponent distance, capped at
    /// 1000. It returns those distances as boxed floats sorted ascending, without the points they
    /// came from.
    /// </summary>
    public static ArrayList calculatePossibleAvailableAssistPointsOLdy(int gCarCount, JCarPlayer[] jCarPlayers, JCarPlayer[] jOppCarPlayers, float minX, float maxX, float minZ, float maxZ, Vector3 ballPosition)
    {
        float segmentX = 4;
        float segmentZ = 5;
        float dX = (maxX - minX) / segmentX;
        float dZ = (maxZ - minZ) / segmentZ;

        ArrayList distanceList = new ArrayList();

        for (int i = 0; i < (segmentX) * segmentZ; i++)
        {
            Vector3 v = new Vector3();
            v.x = minX + dX / 2 + dX * (i % segmentX);
            v.y = 0;
            // Rows advance every segmentX points, so i = 4 to 7 lie on the second z row.
            v.z = minZ + dZ / 2 + dZ * Mathf.FloorToInt(i / segmentX);
            float minDistance = 1000;
            for (int j = 0; j < gCarCount; j++)
            {

                float distance2 = Vector3.Distance(jOppCarPlayers[j].transform.position, v);
                if (minDistance > distance2)
                {
                    minDistance = distance2;
                }
            }

            distanceList.Add(minDistance);


        }

        distanceList.Sort();

        return distanceList;

    }
}
