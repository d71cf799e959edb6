/*
 * Keeps one pony's state in memory: a name, a hunger value, two feed counters, five attribute
 * numbers, an 8 by 8 grid of inventory numbers and a wearing array. It moves all of this except
 * the wearing array to and from a plain text file. Every file these methods write has thirteen
 * lines in one order: name, hunger, feed from items, feed from words, the five attributes
 * separated by spaces, then one line per inventory row holding eight space-separated numbers. save
 * writes the live state, saveAsFinished writes it under a name ending in .freepony with hunger
 * forced to 0, makenew writes a zeroed profile, and load reads any of these back into the fields.
 * The getters and setters hand over array references rather than copies, so callers share the
 * pony's arrays.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;

//Class representing a pony
public class Pony
    {
        //Name of pony
        public string ponyname;

        //How hungry the pony is
        private int hunger;

        //How fed the pony rom items
        private int feedFromItems;

        //How fed the pony from recognised words
        private int feedFromWords;

        //What the pony is wearing
        private int[] wearing;

        //What attributes the pony has
        private int[] attributes = new int[5];

        //What the pony has in its inventory
        private int[,] inventory = new int[8, 8];

        //Constructor for a new pony
        public Pony(string Name, int[] attr)
        {
            //Set up the pony attributes
            this.ponyname = Name;
            // The caller's array is kept by reference, so later changes to it show up here. save
            // and saveAsFinished read indices 0 to 4 and load writes into this same array, so it
            // needs at least five elements, and any extra ones are never written.
            this.attributes = attr;
            return;
        }

        #region "Getter methods"

        //Retrieve the Pony Name
        public string getName()
        {
            return this.ponyname;
        }

        //Retrieve the Pony Hunger
        public int getHunger()
        {
            // Hunger left is what was eaten minus the hunger value, so the result is negative
            // while hunger exceeds the two feed counters: hunger 10, items 3 and words 4 give 3 +
            // 4 - 10 = -3.
            int hungerRemaining = this.feedFromItems + this.feedFromWords - this.hunger;
            return hungerRemaining;
        }

        //Set the hunger
        public void setHunger(int hung)
        {
            // Sets only the base hunger, not the value getHunger returns, because getHunger still
            // subtracts this from the two feed counters.
            this.hunger = hung;
            return;
        }

        //Retrieve the Pony Inventory
        public int[,] getInventory()
        {
            // Returns the live array, so a caller that changes cells changes what save writes next
            // and what load overwrites.
            return this.inventory;
        }

        //Set the Inventory
        public void setInventory(int[,] inv)
        {
            // save reads fixed indices 0 to 7 in both dimensions and load fills the same array in
            // place, so the array given here must be at least 8 by 8 or those calls throw
            // IndexOutOfRangeException.
            this.inventory = inv;
            return;
        }

        //Retrieve the Pony Attributes
        public int[] getAttributes()
        {
            return this.attributes;
        }

        //Set the pony attributes
        public void setAttributes(int[] attrib)
        {
            // load parses the attribute line into this same array in place, so whatever array is
            // set here is what gets overwritten, and it must hold at least five elements.
            this.attributes = attrib;
            return;
        }

        //Retrieve what the pony is wearing
        public int[] getWearing()
        {
            // Within this class only setWearing assigns the array, so this is null until that is
            // called, and none of the file methods store or restore it.
            return this.wearing;
        }

        //Set what pony is wearing
        public void setWearing(int[] whatson)
        {
            this.wearing = whatson;
            return;
        }

        //Retrieve what the pony has eaten from words
        public int getEaten()
        {
            return this.feedFromWords;
        }

        //Retrieve what pony has eaten from items
        public int getEatenFromItems()
        {
            return this.feedFromItems;
        }

        //Set what pony has eaten from words
        public void setEaten(int feed)
        {
            // Both feed setters replace the counter rather than add to it, so adding food means
            // reading getEaten or getEatenFromItems first and passing the sum.
            this.feedFromWords = feed;
            return;
        }

        //Set what pony has eaten from items.
        public void setEatenFromItems(int items)
        {
            this.feedFromItems = items;
            return;
        }

        #endregion

        //Save the Pony
        public void save(string name, string ponypath)
        {
            //Find the pony path
            string file = Path.Combine(ponypath, name);

            //Set name
            this.ponyname = name;

            //Build inventory strings
            string inv1 = this.inventory[0, 0].ToString() + " " + this.inventory[0, 1].ToString() + " " + this.inventory[0, 2].ToString() + " " + this.inventory[0, 3].ToString() + " " + this.inventory[0, 4].ToString() + " " + this.inventory[0, 5].ToString() + " " + this.inventory[0, 6].ToString() + " " + this.inventory[0, 7].ToString();
            // Each row string holds the eight cells of one inventory row in column order, joined
            // by single spaces. For example, a row with 2 in column 0 and 5 in column 7 becomes 2
            // 0 0 0 0 0 0 5. load splits on that same single space.
            string inv2 = this.inventory[1, 0].ToString() + " " + this.inventory[1, 1].ToString() + " " + this.inventory[1, 2].ToString() + " " + this.inventory[1, 3].ToString() + " " + this.inventory[1, 4].ToString() + " " + this.inventory[1, 5].ToString() + " " + this.inventory[1, 6].ToString() + " " + this.inventory[1, 7].ToString();
            string inv3 = this.inventory[2, 0].ToString() + " " + this.inventory[2, 1].ToString() + " " + this.inventory[2, 2].ToString() + " " + this.inventory[2, 3].ToString() + " " + this.inventory[2, 4].ToString() + " " + this.inventory[2, 5].ToString() + " " + this.inventory[2, 6].ToString() + " " + this.inventory[2, 7].ToString();
            string inv4 = this.inventory[3, 0].ToString() + " " + this.inventory[3, 1].ToString() + " " + this.inventory[3, 2].ToString() + " " + this.inventory[3, 3].ToString() + " " + this.inventory[3, 4].ToString() + " " + this.inventory[3, 5].ToString() + " " + this.inventory[3, 6].ToString() + " " + this.inventory[3, 7].ToString();
            string inv5 = this.inventory[4, 0].ToString() + " " + this.inventory[4, 1].ToString() + " " + this.inventory[4, 2].ToString() + " " + this.inventory[4, 3].ToString() + " " + this.inventory[4, 4].ToString() + " " + this.inventory[4, 5].ToString() + " " + this.inventory[4, 6].ToString() + " " + this.inventory[4, 7].ToString();
            string inv6 = this.inventory[5, 0].ToString() + " " + this.inventory[5, 1].ToString() + " " + this.inventory[5, 2].ToString() + " " + this.inventory[5, 3].ToString() + " " + this.inventory[5, 4].ToString() + " " + this.inventory[5, 5].ToString() + " " + this.inventory[5, 6].ToString() + " " + this.inventory[5, 7].ToString();
            string inv7 = this.inventory[6, 0].ToString() + " " + this.inventory[6, 1].ToString() + " " + this.inventory[6, 2].ToString() + " " + this.inventory[6, 3].ToString() + " " + this.inventory[6, 4].ToString() + " " + this.inventory[6, 5].ToString() + " " + this.inventory[6, 6].ToString() + " " + this.inventory[6, 7].ToString();
            string inv8 = this.inventory[7, 0].ToString() + " " + this.inventory[7, 1].ToString() + " " + this.inventory[7, 2].ToString() + " " + this.inventory[7, 3].ToString() + " " + this.inventory[7, 4].ToString() + " " + this.inventory[7, 5].ToString() + " " + this.inventory[7, 6].ToString() + " " + this.inventory[7, 7].ToString();

            //Open a streamwriter
            StreamWriter writer = new StreamWriter(file);

            //Create attribute lined
            string attribLine = this.attributes[0].ToString() + " " + this.attributes[1].ToString() + " " + this.attributes[2].ToString() + " " + this.attributes[3].ToString() + " " + this.attributes[4].ToString();

            //Write the pony attributes
            writer.WriteLine(name);
            // This line order is the file format load relies on: name, hunger, feed from items,
            // feed from words, attributes, then inventory rows 0 to 7. Changing it needs the same
            // change in load. StreamWriter(file) has already replaced any existing file of this
            // name.
            writer.WriteLine(Convert.ToString(this.hunger));
            writer.WriteLine(Convert.ToString(this.feedFromItems));
            writer.WriteLine(Convert.ToString(this.feedFromWords));
            // Only attributes 0 to 4 are written, matching the five values load expects on this
            // line.
            writer.WriteLine(attribLine);
            writer.WriteLine(inv1);
            writer.WriteLine(inv2);
            writer.WriteLine(inv3);
            writer.WriteLine(inv4);
            writer.WriteLine(inv5);
            writer.WriteLine(inv6);
            writer.WriteLine(inv7);
            writer.WriteLine(inv8);

            //Close the streamwriter
            writer.Close();

            return;
        }

        //Save the Pony as Finished
        public void saveAsFinished(string name, string ponypath)
        {
            //Find the path
            name = name + ".freepony";
            // The suffix is added before both the path and ponyname are set, so the name in this
            // object and in the file's first line also ends in .freepony. The file under the plain
            // name is not touched.
            string file = Path.Combine(ponypath, name);

            //Set name
            this.ponyname = name;

            //Create inventory strings
            string inv1 = this.inventory[0, 0].ToString() + " " + this.inventory[0, 1].ToString() + " " + this.inventory[0, 2].ToString() + " " + this.inventory[0, 3].ToString() + " " + this.inventory[0, 4].ToString() + " " + this.inventory[0, 5].ToString() + " " + this.inventory[0, 6].ToString() + " " + this.inventory[0, 7].ToString();
            // Rows are built exactly as in save, so load reads a finished file the same way as a
            // normal one.
            string inv2 = this.inventory[1, 0].ToString() + " " + this.inventory[1, 1].ToString() + " " + this.inventory[1, 2].ToString() + " " + this.inventory[1, 3].ToString() + " " + this.inventory[1, 4].ToString() + " " + this.inventory[1, 5].ToString() + " " + this.inventory[1, 6].ToString() + " " + this.inventory[1, 7].ToString();
            string inv3 = this.inventory[2, 0].ToString() + " " + this.inventory[2, 1].ToString() + " " + this.inventory[2, 2].ToString() + " " + this.inventory[2, 3].ToString() + " " + this.inventory[2, 4].ToString() + " " + this.inventory[2, 5].ToString() + " " + this.inventory[2, 6].ToString() + " " + this.inventory[2, 7].ToString();
            string inv4 = this.inventory[3, 0].ToString() + " " + this.inventory[3, 1].ToString() + " " + this.inventory[3, 2].ToString() + " " + this.inventory[3, 3].ToString() + " " + this.inventory[3, 4].ToString() + " " + this.inventory[3, 5].ToString() + " " + this.inventory[3, 6].ToString() + " " + this.inventory[3, 7].ToString();
            string inv5 = this.inventory[4, 0].ToString() + " " + this.inventory[4, 1].ToString() + " " + this.inventory[4, 2].ToString() + " " + this.inventory[4, 3].ToString() + " " + this.inventory[4, 4].ToString() + " " + this.inventory[4, 5].ToString() + " " + this.inventory[4, 6].ToString() + " " + this.inventory[4, 7].ToString();
            string inv6 = this.inventory[5, 0].ToString() + " " + this.inventory[5, 1].ToString() + " " + this.inventory[5, 2].ToString() + " " + this.inventory[5, 3].ToString() + " " + this.inventory[5, 4].ToString() + " " + this.inventory[5, 5].ToString() + " " + this.inventory[5, 6].ToString() + " " + this.inventory[5, 7].ToString();
            string inv7 = this.inventory[6, 0].ToString() + " " + this.inventory[6, 1].ToString() + " " + this.inventory[6, 2].ToString() + " " + this.inventory[6, 3].ToString() + " " + this.inventory[6, 4].ToString() + " " + this.inventory[6, 5].ToString() + " " + this.inventory[6, 6].ToString() + " " + this.inventory[6, 7].ToString();
            string inv8 = this.inventory[7, 0].ToString() + " " + this.inventory[7, 1].ToString() + " " + this.inventory[7, 2].ToString() + " " + this.inventory[7, 3].ToString() + " " + this.inventory[7, 4].ToString() + " " + this.inventory[7, 5].ToString() + " " + this.inventory[7, 6].ToString() + " " + this.inventory[7, 7].ToString();

            //Open an streamwriter
            StreamWriter writer = new StreamWriter(file);

            //Create attribute line
            string attribLine = this.attributes[0].ToString() + " " + this.attributes[1].ToString() + " " + this.attributes[2].ToString() + " " + this.attributes[3].ToString() + " " + this.attributes[4].ToString();

            //Write the pony attributes
            writer.WriteLine(name);
            // Hunger is written as 0 instead of the field value, so after load getHunger returns
            // feed from items plus feed from words. The in-memory hunger field is not changed by
            // this method.
            writer.WriteLine("0");
            writer.WriteLine(Convert.ToString(this.feedFromItems));
            writer.WriteLine(Convert.ToString(this.feedFromWords));
            writer.WriteLine(attribLine);
            writer.WriteLine(inv1);
            writer.WriteLine(inv2);
            writer.WriteLine(inv3);
            writer.WriteLine(inv4);
            writer.WriteLine(inv5);
            writer.WriteLine(inv6);
            writer.WriteLine(inv7);
            writer.WriteLine(inv8);

            //Close the streamwriter
            writer.Close();

            return;
        }

        //Load the Pony
        public void load(string name, string ponypath)
        {
            //Find the path
            string file = Path.Combine(ponypath, name);

            //Open a reader
            StreamReader reader = new StreamReader(file);
            // The try/finally closes the reader even when parsing throws, for example a
            // FormatException from a non-numeric value. Fields assigned before the failure keep
            // their new values.
            try
            {
                // The name comes from the file's first line, not from the name argument, so a file
                // written by saveAsFinished yields a name ending in .freepony.
                this.ponyname = reader.ReadLine();

                // If the file ends early, ReadLine returns null and Convert.ToInt32(null) gives 0,
                // so missing counter lines read as 0 instead of throwing.
                this.hunger = Convert.ToInt32(reader.ReadLine());
                this.feedFromItems = Convert.ToInt32(reader.ReadLine());
                this.feedFromWords = Convert.ToInt32(reader.ReadLine());

                int i = 0;
                int j = 0;

                string ATTlist = reader.ReadLine();

                // The attribute line is split on single spaces and written into the existing
                // attributes array from index 0. More values than the array holds throws
                // IndexOutOfRangeException, a double space gives an empty entry that fails to
                // parse, and a missing line makes Split throw NullReferenceException.
                foreach (string f in ATTlist.Split(' '))
                {
                    // Values are parsed as Int16 and then widened, so a number outside -32768 to
                    // 32767 throws OverflowException even though the field is int.
                    this.attributes[i] = Convert.ToInt16(f);
                    i++;
                }
                i = 0;
                j = 0;

                this.setAttributes(this.attributes);

                // Each of the eight blocks reads one line and fills one row, with i fixed to the
                // row and j counting columns from 0. A line with more than eight numbers throws
                // IndexOutOfRangeException, and fewer leave the remaining cells of that row
                // unchanged.
                foreach (string cell in reader.ReadLine().Split(' '))
                {
                    this.inventory[i, j] = Convert.ToInt16(cell);
                    j++;
                }
                // Resetting j before each block is what starts every row at column 0, and i is
                // moved to the next row index by hand.
                i = 1;
                j = 0;

                foreach (string cell in reader.ReadLine().Split(' '))
                {
                    this.inventory[i, j] = Convert.ToInt16(cell);
                    j++;
                }
                i = 2;
                j = 0;

                foreach (string cell in reader.ReadLine().Split(' '))
                {
                    this.inventory[i, j] = Convert.ToInt16(cell);
                    j++;
                }
                i = 3;
                j = 0;

                foreach (string cell in reader.ReadLine().Split(' '))
                {
                    this.inventory[i, j] = Convert.ToInt16(cell);
                    j++;
                }
                i = 4;
                j = 0;

                foreach (string cell in reader.ReadLine().Split(' '))
                {
                    this.inventory[i, j] = Convert.ToInt16(cell);
                    j++;
                }
                i = 5;
                j = 0;

                foreach (string cell in reader.ReadLine().Split(' '))
                {
                    this.inventory[i, j] = Convert.ToInt16(cell);
                    j++;
                }
                i = 6;
                j = 0;

                foreach (string cell in reader.ReadLine().Split(' '))
                {
                    this.inventory[i, j] = Convert.ToInt16(cell);
                    j++;
                }

                // Row 7 is the thirteenth and last line read, so anything after it in the file is
                // ignored.
                i = 7;
                j = 0;
                foreach (string cell in reader.ReadLine().Split(' '))
                {
                    this.inventory[i, j] = Convert.ToInt16(cell);
                    j++;
                }
            }
            finally
            {
                //Close the reader
                reader.Close();
            }
            return;
        }

        //Make a new pony profile
        public void makenew(string name, string ponypath, int[] attr)
        {
            //Find the path
            string file = Path.Combine(ponypath, name);

            //Set the name
            this.ponyname = name;

            //Open a streamwriter
            StreamWriter writer = new StreamWriter(file);

            //Set the attributes
            this.attributes = attr;

            // The profile is built from the attr argument, which also replaces the in-memory
            // attributes by reference. Only its first five elements are written.
            string line = this.attributes[0].ToString() + " " + this.attributes[1].ToString() + " " + this.attributes[2].ToString() + " " + this.attributes[3].ToString() + " " + this.attributes[4].ToString();

            //Write a new profile
            writer.WriteLine(name);
            // The three zeros are hunger, feed from items and feed from words, followed by eight
            // all-zero inventory rows, so a later load gives getHunger 0 and an all-zero grid.
            // This object's hunger, feed counters and inventory are not reset here; only the file
            // is.
            writer.WriteLine("0");
            writer.WriteLine("0");
            writer.WriteLine("0");
            writer.WriteLine(line);
            writer.WriteLine("0 0 0 0 0 0 0 0");
            writer.WriteLine("0 0 0 0 0 0 0 0");
            writer.WriteLine("0 0 0 0 0 0 0 0");
            writer.WriteLine("0 0 0 0 0 0 0 0");
            writer.WriteLine("0 0 0 0 0 0 0 0");
            writer.WriteLine("0 0 0 0 0 0 0 0");
            writer.WriteLine("0 0 0 0 0 0 0 0");
            writer.WriteLine("0 0 0 0 0 0 0 0");

            //Close the streamwriter
            writer.Close();
            return;
        }

    }
