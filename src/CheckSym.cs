/*
 * Checks whether the rectangle of board tiles between two corner indices is symmetric. Tiles are
 * GameObjects named by their index (row times boardSize plus column). isSymetrical reads their
 * colours into a 0/1 array, clears the flags of the chosen mode, turns the corners into top-left
 * and bottom-right, and sets width and height. All five checks then read those fields and each
 * writes its own flag slot; the result is true if any of them passes.
 */
using UnityEngine;

public class CheckSym : MonoBehaviour {


    /// <summary>
    /// Top-left tile index once isSymetrical has normalised the corners; endNumber holds the
    /// bottom-right one.
    /// </summary>
    public int startNumber;
    public int endNumber;
    public int boardSize;
    public int width;
    public int height;
    /// <summary>
    /// Read by compareMats and by each check to choose the flag array; it is assigned only when the
    /// rectangle is at least 2 by 2.
    /// </summary>
    public bool inverse;

    public int[] allMatColors;

    /// <summary>
    /// Slots by symmetry: 0 is a 180 degree turn, 1 a left-right mirror, 2 a top-bottom mirror, 3
    /// the main diagonal and 4 the anti-diagonal. inverseSymetrical uses the same slots.
    /// </summary>
    public bool[] symetrical;
    public bool[] inverseSymetrical;


	// Use this for initialization
	public virtual void Start () {
        resetSymData(false);
        resetSymData(true);
	}
	
	// Update is called once per frame
	public virtual void Update () {
	
	}

    public virtual void resetSymData(bool inverse)
    {
        if (inverse)
            inverseSymetrical = new bool[5];
        else
            symetrical = new bool[5];
    }

    public virtual void updateMatColors()
    {
        // Rebuilt on every call so it follows colour changes. Every tile named "0" to
        // boardSize*boardSize-1 must exist and have a Renderer; tile 0 is the reference colour.
        allMatColors = new int[boardSize*boardSize];
        Color baseColor = GameObject.Find("0").GetComponent<Renderer>().material.color;
        allMatColors[0] = 0;

        for (int i = 1; i < (boardSize * boardSize); i++)
        {
            if (GameObject.Find("" + i).GetComponent<Renderer>().material.color == baseColor)
                allMatColors[i] = 0;
            else
                allMatColors[i] = 1;
        }


    }

    public virtual bool isSymetrical(bool _inverse, int s, int e, int bs)
    {
        boardSize = bs;

        updateMatColors();
        resetSymData(_inverse);

        startNumber = s;
        endNumber = e;

        // Start is below and right of end, so a swap puts the top-left corner first.
        if(startNumber > endNumber && (startNumber % boardSize) >= (endNumber % boardSize)) //step negatively
        {
            int temp = startNumber;
            startNumber = endNumber;
            endNumber = temp;
        }

        // Start is top-right and end is bottom-left, so shifting both along their rows by the
        // column gap swaps their columns. On a 5 board, s 3 (row 0, col 3) and e 16 (row 3, col 1)
        // give a change of 2, so start becomes 1 and end 18.
        if (endNumber > startNumber && (startNumber % boardSize) > (endNumber % boardSize)) //step negatively
        {

            int change = (startNumber % boardSize) - (endNumber % boardSize);
            startNumber -= change;
            endNumber += change;
        }

        // Start is bottom-left and end is top-right: swapping gives the top-right/bottom-left
        // case, which the shift then resolves.
        if (startNumber > endNumber && (startNumber % boardSize) < (endNumber % boardSize)) //step positively
        {
            int temp = startNumber;
            startNumber = endNumber;
            endNumber = temp;

            int change = (startNumber % boardSize) - (endNumber % boardSize);
            startNumber -= change;
            endNumber += change;
        }

        // Columns come from modulo boardSize and rows from integer division. Start 1 and end 18 on
        // a 5 board give width 3 and height 4.
        width = Mathf.Abs((startNumber % boardSize) - (endNumber % boardSize)) + 1;
        height = Mathf.Abs((startNumber/boardSize) - (endNumber/boardSize)) + 1;



        if (width < 2 || height < 2)
            return false;

        inverse = _inverse;

        // Each result is stored before they are combined, so all five checks run and set their
        // flags.
        bool symRot, symY, symX, symD1, symD2;

        symRot = symRotationally();

        symY = symOnYAxis();
        symX = symOnXAxis();


        symD1 = symDiagonal1();
        
        symD2 = symDiagonal2();

        return (symRot || symY || symX || symD1 || symD2);
    }

    public virtual bool symRotationally()
    {
        bool sym = true;

        for (int i = 0; i < height; i++)
        {
            for (int j = 0; j < width; j++)
            {
                // Pairs row i, column j with row height-1-i, column width-1-j, which is a 180
                // degree turn. On a 5 board with start 6 and a 3 by 3 area, tile 6 pairs with 18.
                if (!compareMats(startNumber + (i * boardSize) + j, (startNumber + (boardSize * (height - 1)) + (width - 1) - j - (i * boardSize))))
                    sym = false;
            }
        }

        if (sym && width > 1 && height > 1)
        {
            if (!inverse)
            {
                print("Sym rotationally!");
                symetrical[0] = true;
            }
            else
            {
                print("Inverse Sym rotationally!");
                inverseSymetrical[0] = true;
            }
        }

        return (sym && width > 1 && height > 1);
    }

    public virtual bool symOnYAxis()
    {
        bool sym = true;

        for (int i = 0; i < height; i++)
        {
            for (int j = 0; j < width; j++)
            {
                if (!compareMats((startNumber + j + (i * boardSize)), (startNumber + width - 1 - j + (i * boardSize))))
                    sym = false;
            }
        }

        if (sym && width > 1)
        {
            if (!inverse)
            {
                print("Sym YAxis!");
                symetrical[1] = true;
            }
            else
            {
                print("Inverse Sym YAxis!");
                inverseSymetrical[1] = true;
            }
        }

        return (sym && width > 1);
    }

    public virtual bool symOnXAxis()
    {
        bool sym = true;

        for (int i = 0; i < width; i++)
        {
            for (int j = 0; j < height; j++)
            {
                if (!compareMats((startNumber + (j * boardSize) + i), (startNumber + (boardSize * (height - 1)) - (boardSize * j) + i)))
                    sym = false;
            }
        }

        if (sym && height > 1)
        {
            if (!inverse)
            {
                print("Sym XAxis!");
                symetrical[2] = true;
            }
            else
            {
                print("Inverse Sym XAxis!");
                inverseSymetrical[2] = true;
            }
        }

        return (sym && height > 1);
    }

    public virtual bool symDiagonal1()
    {
        
        bool sym = false;

        

        // Only square areas get a diagonal check; other shapes leave sym false.
        if (width == height)
        {
            sym = true;

            for (int i = 0; i < (width - 1); i++)
            {
                for (int j = 0; j < width - i; j++)
                {
                    // Pairs row i, column i+j with row i+j, column i across the upper triangle.
                    // When j is 0, a diagonal tile is compared with itself.
                    if (!compareMats(startNumber + i + (boardSize * i) + j, startNumber + i + (i * boardSize) + (boardSize * j)))
                        sym = false;
                }
            }
        }

        if (sym)
        {
            if (!inverse)
            {
                print("Sym Diag1");
                symetrical[3] = true;
            }
            else
            {
                print("Inverse Sym Diag1");
                inverseSymetrical[3] = true;
            }
        }



        return (sym);
    }

    public virtual bool symDiagonal2()
    {
        bool sym = false;

        if (width == height)
        {
            sym = true;

            for (int i = 0; i < (width - 1); i++)
            {
                for (int j = 0; j < width - i; j++)
                {
                    // Pairs row i, column j with row width-1-j, column width-1-i, which is a
                    // reflection across the anti-diagonal.
                    if (!compareMats(startNumber + j + (i * boardSize), startNumber + width - 1 - i + ((width - 1 - j) * boardSize)))
                        sym = false;
                }
            }
        }

        if (sym)
        {
            if (!inverse)
            {
                print("Sym Diag2");
                symetrical[4] = true;
            }
            else
            {
                print("Inverse Sym Diag2");
                inverseSymetrical[4] = true;
            }
        }

        return (sym);
    }



    /// <summary>
    /// Takes absolute tile indices. Normal mode matches equal colours, and inverse mode matches
    /// differing ones.
    /// </summary>
    public virtual bool compareMats(int first, int second)
    {
        if (!inverse)
            if (allMatColors[first] == allMatColors[second])
                return true;

        if (inverse)
            if (!(allMatColors[first] == allMatColors[second]))
                return true;

        return false;
    }
}
