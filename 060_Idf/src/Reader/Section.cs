/*
 * Parses the parenthesized IdfV40 blocks for assemblies, parts, features, geometry and referenced
 * entities by recursive descent. Nearly every Get* method has the same shape: StartEntity strips
 * its keyword and records the depth, and an opening parenthesis is required. Each pass then skips
 * a separating comma, matches the next text against the method's keyword array and hands a match
 * to a value reader or a child parser; other text goes to GetEnd or a shared base reader, until
 * the block's ')' brings Level back. A child's null result is passed up as null or false, and the
 * top-level Idf_Parts, Idf_Assemblies and Idf_RefEntities store their results in m_reader.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Idf.Reader
{
  public partial class Section
  {


    #region ASSEMBLIES SECTION

    bool Idf_Assemblies()
    {
      // Top-level Assemblies block: each Board_Assembly is parsed and appended to
      // m_reader.BoardAssemblyList. A failed assembly ends the read with false, and text that is
      // neither a comma nor Board_Assembly goes to GetEnd, which closes the block when it meets
      // ')'.
      int level = this.StartEntity(IdfV40_KeyWords.Assemblies);
      if (this.GetOpen() == false)
      {
        return false;
      }      
      
      do
      {
        // Null here means the input ended inside the block.
        if (this.IsSeparator() == null)
        {
          return false;
        }
        // A pass that consumed a comma does nothing else, so the next keyword is matched on the
        // following pass.
        if (!this.Separator)
        {
          string keyWord = this.GetKeywordFromList(assemblyListKeyWords);
          if (keyWord != null)
          {
            switch (keyWord)
            {
              case IdfV40_KeyWords.Board_Assembly:
                // GetBoardAssembly strips the Board_Assembly keyword itself through StartEntity;
                // the match here only picks the branch.
                BoardAssembly boardAssembly = GetBoardAssembly();
                if (boardAssembly == null)
                {
                  return false;
                }
                // Created only once an assembly has parsed, so an Assemblies block with none
                // leaves the list as it was.
                if (m_reader.BoardAssemblyList == null)
                {
                  m_reader.BoardAssemblyList = new List<BoardAssembly>();
                }
                m_reader.BoardAssemblyList.Add(boardAssembly);
                break;

              default:
                break;
            }  //switch
          }
          else
          {
            // If this text is not ')' either, nothing is consumed, and GetNonBlank's repeat guard
            // throws after a few passes.
            this.GetEnd();
          }
        } //!= Separator
      }  // More within Section
      while (this.Level > level);
      return true;
    } // Defines


    BoardAssembly GetBoardAssembly()
    {
      // Parses one Board_Assembly block. Scalar fields are read with GetKeywordValueEnd, which
      // never yields null. Units also sets Scale through GetScale. The board instance, the
      // component instances and the sublayouts come from child parsers, and a null from any of
      // them fails the whole assembly.
      int level = this.StartEntity(IdfV40_KeyWords.Board_Assembly);
      BoardAssembly boardAssembly = new BoardAssembly();

      if (this.GetOpen() == false)
      {
        return null;
      }
      do
      {
        if (this.IsSeparator() == null)
        {
          return null;
        }

        if (!this.Separator)
        {
          string keyWord = this.GetKeywordFromList(boardAssemblyKeyWords);
          if (keyWord != null)
          {
            switch (keyWord)
            {
              case IdfV40_KeyWords.Entity_ID:
                // GetIDValue accepts an optional # before the number and gives -1 for an empty
                // value.
                boardAssembly.EntityId = GetIDValue(IdfV40_KeyWords.Entity_ID);
                break;
              case IdfV40_KeyWords.Assy_Name:
                boardAssembly.AssemblyName = GetKeywordValueEnd(IdfV40_KeyWords.Assy_Name, true);
                break;
              case IdfV40_KeyWords.Part_Number:
                boardAssembly.PartNumber = GetKeywordValueEnd(IdfV40_KeyWords.Part_Number, true);
                break;
              case IdfV40_KeyWords.Units:
                boardAssembly.Units = GetKeywordValueEnd(IdfV40_KeyWords.Units, true);
                // Scale follows the Units text at once; unrecognised units give 0.
                boardAssembly.Scale = GetScale(boardAssembly.Units);
                break;
              case IdfV40_KeyWords.Type:
                boardAssembly.Type = GetKeywordValueEnd(IdfV40_KeyWords.Type, true);
                break;
              case IdfV40_KeyWords.Board_Inst:
                if( (boardAssembly.BoardInstance = GetBoardInstance()) == null)
                {
                  return null;
                }
                break;
              case IdfV40_KeyWords.Comp_Insts:
                // Replaces any list from an earlier Comp_Insts block in the same assembly.
                if ((boardAssembly.ComponentInstanceList = GetComponentInstances()) == null)
                {
                  return null;
                }
                break;
              case IdfV40_KeyWords.Sublayouts:
                if ((boardAssembly.SubLayouts = GetSublayouts()) == null)
                {
                  return null;
                }
                break;
              default:
                break;
            }
          }   // be a keyWord
          else
          {
            this.GetEnd();
          }
        } // != Separator
      }  // more inSection
      while (this.Level > level);
      return boardAssembly;
    } // Defines


    BoardInstance GetBoardInstance()
    {
      // Wraps one Board_Part_Instance; if several appear, the last is kept.
      int level = this.StartEntity(IdfV40_KeyWords.Board_Inst);
      BoardInstance boardInstance = new BoardInstance();

      if (this.GetOpen() == false)
      {
        return null;
      }
      do
      {
        if (this.IsSeparator() == null)
        {
          return null;
        }

        if (!this.Separator)
        {
          string keyWord = this.GetKeywordFromList(boardInstanceKeyWords);
          if (keyWord != null)
          {
            switch (keyWord)
            {
              case IdfV40_KeyWords.Board_Part_Instance:
                if ((boardInstance.BoardPartInstance = GetBoardPartInstance()) == null)
                {
                  return null;
                }
                break;
              default:
                break;
            }
          }   // be a Keyword
          else
          {
            this.GetEnd();
          }
        } // != separator
      }  // more inSection
      while (this.Level > level);

      // Extra GetEnd after the block: it consumes a ')' that follows, if any, and otherwise only
      // skips blanks.
      this.GetEnd();
      return boardInstance;
    } // Defines


    BoardPartInstance GetBoardPartInstance()
    {
      // Uses GetStartSection rather than a bare GetOpen, so the end of input gives null instead of
      // an exception.
      int level = this.StartEntity(IdfV40_KeyWords.Board_Part_Instance);
      if (this.GetStartSection() == false)
      {
        return null;
      }
      BoardPartInstance boardPartInstance = new BoardPartInstance();

      do
      {
        if (this.IsSeparator() == null)
        {
          return null;
        }

        if (!this.Separator)
        {
          string keyWord = this.GetKeywordFromList(boardPartInstanceKeyWords);
          if (keyWord != null)
          {
            switch (keyWord)
            {
              case IdfV40_KeyWords.Entity_ID:
                boardPartInstance.EntityId = GetIDValue(IdfV40_KeyWords.Entity_ID);
                break;
              case IdfV40_KeyWords.Part_Name:
                boardPartInstance.PartName = GetKeywordValueEnd(IdfV40_KeyWords.Part_Name, true);
                break;
              case IdfV40_KeyWords.Refdes:
                boardPartInstance.RefDes = GetKeywordValueEnd(IdfV40_KeyWords.Refdes, true);
                break;
              case IdfV40_KeyWords.XY_Loc:
                // GetXYLoc gives null for a malformed location, and that null is stored without
                // failing the instance.
                boardPartInstance.XYLoc = GetXYLoc();
                break;
              case IdfV40_KeyWords.Rotation:
                boardPartInstance.Rotation = GetDoubleValueEnd(IdfV40_KeyWords.Rotation);
                break;
              default:
                break;
            }
          }   // be a Keyword
          else
          {
            this.GetEnd();
          }
        } // != separator
      }  // more inSection
      while (this.Level > level);

      return boardPartInstance;
    } // Defines

    IList<Sublayout> GetSublayouts()
    {
      // Collects Sublayout blocks into a new list. An empty block gives an empty list, and a
      // failed sublayout gives null. An extra GetEnd follows the block.
      int level = this.StartEntity(IdfV40_KeyWords.Sublayouts);
      IList<Sublayout> sublayoutList = new List<Sublayout>();

      if (this.GetOpen() == false)
      {
        return null;
      }
      do
      {
        if (this.IsSeparator() == null)
        {
          return null;
        }

        if (!this.Separator)
        {
          string keyWord = this.GetKeywordFromList(sublayoutsKeyWords);
          if (keyWord != null)
          {
            switch (keyWord)
            {
              case IdfV40_KeyWords.Sublayout:
                Sublayout sublayout = GetSublayout();
                if (sublayout == null)
                {
                  return null;
                }
                sublayoutList.Add(sublayout);
                break;
              default:
                break;
            }
          }   // be a Keyword
          else
          {
            this.GetEnd();
          }
        } // != separator
      }  // more inSection
      while (this.Level > level);

      this.GetEnd();
      return sublayoutList;
    } // Defines


    Sublayout GetSublayout()
    {
      // Sublayout fields; any other text is tried as a shared feature field by GetFeatureBase,
      // since a Sublayout is passed as a FeatureBase.
      int level = this.StartEntity(IdfV40_KeyWords.Sublayout);
      Sublayout sublayout = new Sublayout();

      if (this.GetOpen() == false)
      {
        return null;
      }
      do
      {
        if (this.IsSeparator() == null)
        {
          return null;
        }

        if (!this.Separator)
        {
          string keyWord = this.GetKeywordFromList(sublayoutKeyWords);
          if (keyWord != null)
          {
            switch (keyWord)
            {
              case IdfV40_KeyWords.EntityID:
                sublayout.EntityId = GetIDValue(IdfV40_KeyWords.EntityID);
                break;
              case IdfV40_KeyWords.Sublayout_ID:
                // The Sublayout_ID value is stored in FeatureID.
                sublayout.FeatureID = GetKeywordValueEnd(IdfV40_KeyWords.Sublayout_ID, true);
                break;
              case IdfV40_KeyWords.Comp_Insts:
                // Comp_Insts here is a list of ids such as (#1,#2), not instance blocks, and a
                // null from GetIDValueList is stored as it is.
                sublayout.CompInsts = GetIDValueList(IdfV40_KeyWords.Comp_Insts);
                break;
              case IdfV40_KeyWords.Footprint:
                sublayout.Footprint = GetKeywordValueEnd(IdfV40_KeyWords.Footprint, true);
                break;
              default:
                break;
            }
          }   // be a Keyword
          else
          {
            GetFeatureBase(sublayout);
          }
        } // != separator
      }  // more inSection
      while (this.Level > level);
      return sublayout;
    } // Defines

    #endregion

    #region PARTS SECTION
    IList<ComponentInstance> GetComponentInstances()
    {
      // Gathers electrical and mechanical part instances, in file order, into one list of
      // ComponentInstance; a failure of either kind fails the whole list.
      int level = this.StartEntity(IdfV40_KeyWords.Comp_Insts);
      IList<ComponentInstance> componentInstanceList = new List<ComponentInstance>();

      if (this.GetOpen() == false)
      {
        return null;
      }
      do
      {
        if (this.IsSeparator() == null)
        {
          return null;
        }

        if (!this.Separator)
        {
          string keyWord = this.GetKeywordFromList(componentInstanceKeyWords);
          if (keyWord != null)
          {
            switch (keyWord)
            {
              case IdfV40_KeyWords.Electrical_Part_Instance:
                ElectricalPartInstance electricalPartInst = GetElectricalPartInstance();
                if (electricalPartInst == null)
                {
                  return null;
                }
                // Both instance kinds are stored through their ComponentInstance base type.
                componentInstanceList.Add(electricalPartInst);
                break;

              case IdfV40_KeyWords.Mechanical_Part_Instance:
                MechanicalPartInstance mechanicalPartInst = GetMechanicalPartInstance();
                if (mechanicalPartInst == null)
                {
                  return null;
                }
                componentInstanceList.Add(mechanicalPartInst);
                break;

              default:
                break;
            }  //switch
          }
          else
          {
            this.GetEnd();
          }
        }
      }
      while (this.Level > level);
      // Extra GetEnd after the block, consuming a following ')' if present.
      this.GetEnd();
      return componentInstanceList;
    } // Defines


    MechanicalPartInstance GetMechanicalPartInstance()
    {
      // Fields of one mechanical part instance. It has no Layer case, unlike the electrical
      // version.
      int level = this.StartEntity(IdfV40_KeyWords.Mechanical_Part_Instance);
      MechanicalPartInstance mechanicalPartInstance = new MechanicalPartInstance();

      if (this.GetOpen() == false)
      {
        return null;
      }

      do
      {
        if (this.IsSeparator() == null)
        {
          return null;
        }

        if (!this.Separator)
        {
          string keyWord = this.GetKeywordFromList(mechanicalPartInstanceKeyWords);
          if (keyWord != null)
          {
            switch (keyWord)
            {
              case IdfV40_KeyWords.Entity_ID:
                mechanicalPartInstance.EntityId = GetIDValue(IdfV40_KeyWords.Entity_ID);
                break;
              case IdfV40_KeyWords.Part_Name:
                mechanicalPartInstance.PartName = GetKeywordValueEnd(IdfV40_KeyWords.Part_Name, true);
                break;
              case IdfV40_KeyWords.Part_Number:
                mechanicalPartInstance.PartNumber = GetKeywordValueEnd(IdfV40_KeyWords.Part_Number, true);
                break;
              case IdfV40_KeyWords.Refdes:
                mechanicalPartInstance.RefDes = GetKeywordValueEnd(IdfV40_KeyWords.Refdes, true);
                break;
              case IdfV40_KeyWords.XY_Loc:
                mechanicalPartInstance.XYLoc = GetXYLoc();
                break;
              case IdfV40_KeyWords.Mnt_Offset:
                mechanicalPartInstance.Offset = GetDoubleValueEnd(IdfV40_KeyWords.Mnt_Offset);
                break;
              case IdfV40_KeyWords.Side:
                // Exact, case-sensitive test: only Top gives TOP, and any other text, top
                // included, gives BOTTOM.
                mechanicalPartInstance.BoardSide = (GetKeywordValueEnd(IdfV40_KeyWords.Side, true) == "Top" ? BoardSide.TOP : BoardSide.BOTTOM);
                break;
              case IdfV40_KeyWords.Rotation:
                mechanicalPartInstance.Rotation = GetDoubleValueEnd(IdfV40_KeyWords.Rotation);
                break;
              case IdfV40_KeyWords.Footprint:
                mechanicalPartInstance.Footprint = GetKeywordValueEnd(IdfV40_KeyWords.Footprint, true);
                break;
              case IdfV40_KeyWords.In_BOM:
                // Only the exact text True sets InBom.
                mechanicalPartInstance.InBom = (GetKeywordValueEnd(IdfV40_KeyWords.In_BOM, true) == "True" ? true : false);
                break;
              default:
                break;
            }
          }   // be a Keyword
          else
          {
            this.GetEnd();
          }
        } // != separator
      }  // more inSection
      while (this.Level > level);
      return mechanicalPartInstance;
    } // Defines


    ElectricalPartInstance GetElectricalPartInstance()
    {
      // Same fields as the mechanical instance plus Layer, matched against
      // electricalPartInstanceKeyWords.
      int level = this.StartEntity(IdfV40_KeyWords.Electrical_Part_Instance);
      ElectricalPartInstance electricalPartInstance = new ElectricalPartInstance();

      if (this.GetOpen() == false)
      {
        return null;
      }

      do
      {
        if (this.IsSeparator() == null)
        {
          return null;
        }

        if (!this.Separator)
        {
          string keyWord = this.GetKeywordFromList(electricalPartInstanceKeyWords);
          if (keyWord != null)
          {
            switch (keyWord)
            {
              case IdfV40_KeyWords.Entity_ID:
                electricalPartInstance.EntityId = GetIDValue(IdfV40_KeyWords.Entity_ID);
                break;
              case IdfV40_KeyWords.Part_Name:
                electricalPartInstance.PartName = GetKeywordValueEnd(IdfV40_KeyWords.Part_Name, true);
                break;
              case IdfV40_KeyWords.Part_Number:
                electricalPartInstance.PartNumber = GetKeywordValueEnd(IdfV40_KeyWords.Part_Number, true);
                break;
              case IdfV40_KeyWords.Refdes:
                electricalPartInstance.RefDes = GetKeywordValueEnd(IdfV40_KeyWords.Refdes, true);
                break;
              case IdfV40_KeyWords.XY_Loc:
                electricalPartInstance.XYLoc = GetXYLoc();
                break;
              case IdfV40_KeyWords.Mnt_Offset:
                electricalPartInstance.Offset = GetDoubleValueEnd(IdfV40_KeyWords.Mnt_Offset);
                break;
              case IdfV40_KeyWords.Side:
                // Same exact Top test as for mechanical instances.
                electricalPartInstance.BoardSide = (GetKeywordValueEnd(IdfV40_KeyWords.Side, true) == "Top" ? BoardSide.TOP : BoardSide.BOTTOM);
                break;
              case IdfV40_KeyWords.Rotation:
                electricalPartInstance.Rotation = GetDoubleValueEnd(IdfV40_KeyWords.Rotation);
                break;
              case IdfV40_KeyWords.Footprint:
                electricalPartInstance.Footprint = GetKeywordValueEnd(IdfV40_KeyWords.Footprint, true);
                break;
              case IdfV40_KeyWords.In_BOM:
                electricalPartInstance.InBom = (GetKeywordValueEnd(IdfV40_KeyWords.In_BOM, true) == "True" ? true : false);
                break;
              case IdfV40_KeyWords.Layer :
                electricalPartInstance.Layer = GetKeywordValueEnd(IdfV40_KeyWords.Layer, true);
                break;
              default:
                break;
            }
          }   // be a Keyword
          else
          {
            this.GetEnd();
          }
        } // != separator
      }  // more inSection
      while (this.Level > level);
      return electricalPartInstance;
    } // Defines


    MechanicalPart GetMechanicalPart()
    {
      // Parses a Mechanical_Part definition. Mnt_Shape and Opp_Shape go through GetShape with
      // their own keyword. Pins and Annos receive the part's current lists, so repeated blocks add
      // to them. A shape, properties, pins or annos block that fails returns null for the whole
      // part.
      int level = this.StartEntity(IdfV40_KeyWords.Mechanical_Part);
      MechanicalPart mechanicalPart = new MechanicalPart();

      if (this.GetOpen() == false)
      {
        return null;
      }

      do
      {
        if (this.IsSeparator() == null)
        {
          return null;
        }

        if (!this.Separator)
        {
          string keyWord = this.GetKeywordFromList(mechanicalPartKeyWords);
          if (keyWord != null)
          {
            switch (keyWord)
            {
              case IdfV40_KeyWords.Entity_ID:
                mechanicalPart.EntityId = GetIDValue(IdfV40_KeyWords.Entity_ID);
                break;
              case IdfV40_KeyWords.Part_Name:
                mechanicalPart.PartName = GetKeywordValueEnd(IdfV40_KeyWords.Part_Name, true);
                break;
              case IdfV40_KeyWords.Units:
                mechanicalPart.Units = GetKeywordValueEnd(IdfV40_KeyWords.Units, true);
                mechanicalPart.Scale = GetScale(mechanicalPart.Units);
                break;
              case IdfV40_KeyWords.Type:
                mechanicalPart.Type = GetKeywordValueEnd(IdfV40_KeyWords.Type, true);
                break;
              case IdfV40_KeyWords.Mnt_Shape:
                // The shape is assigned before the null test; the part is abandoned when it is
                // null.
                if ((mechanicalPart.Shape = GetShape(IdfV40_KeyWords.Mnt_Shape)) == null)
                {
                  return null;
                }
                break;
              case IdfV40_KeyWords.Opp_Shape:
                if ((mechanicalPart.OppShape = GetShape(IdfV40_KeyWords.Opp_Shape)) == null)
                {
                  return null;
                }
                break;
              case IdfV40_KeyWords.Properties :
                if ((mechanicalPart.Properties = GetProperties()) == null)
                {
                  return null;
                }
                break;
              case IdfV40_KeyWords.Pins:
                // Passing the existing list lets a second Pins block extend the first instead of
                // replacing it.
                if ((mechanicalPart.Pins = GetPins(mechanicalPart.Pins)) == null)
                {
                  return null;
                }
                break;
              case IdfV40_KeyWords.Annos:
                if ((mechanicalPart.Annos = GetAnnos(mechanicalPart.Annos)) == null)
                {
                  return null;
                }
                break;

              default:
                break;
            }
          }   // be a Keyword
          else
          {
            this.GetEnd();
          }
        } // != separator
      }  // more inSection
      while (this.Level > level);
      return mechanicalPart;
    } // Defines


    ElectricalPart GetElectricalPart()
    {
      // Same structure as GetMechanicalPart, matched against electricalPartKeyWords.
      int level = this.StartEntity(IdfV40_KeyWords.Electrical_Part);
      ElectricalPart electricalPart = new ElectricalPart();

      if (this.GetOpen() == false)
      {
        return null;
      }

      do
      {
        if (this.IsSeparator() == null)
        {
          return null;
        }

        if (!this.Separator)
        {
          string keyWord = this.GetKeywordFromList(electricalPartKeyWords);
          if (keyWord != null)
          {
            switch (keyWord)
            {
              case IdfV40_KeyWords.Entity_ID:
                electricalPart.EntityId = GetIDValue(IdfV40_KeyWords.Entity_ID);
                break;
              case IdfV40_KeyWords.Part_Name:
                electricalPart.PartName = GetKeywordValueEnd(IdfV40_KeyWords.Part_Name, true);
                break;
              case IdfV40_KeyWords.Units:
                electricalPart.Units = GetKeywordValueEnd(IdfV40_KeyWords.Units, true);
                electricalPart.Scale = GetScale(electricalPart.Units);
                break;
              case IdfV40_KeyWords.Type:
                electricalPart.Type = GetKeywordValueEnd(IdfV40_KeyWords.Type, true);
                break;
              case IdfV40_KeyWords.Mnt_Shape:
                if ((electricalPart.Shape = GetShape(IdfV40_KeyWords.Mnt_Shape)) == null)
                {
                  return null;
                }
                break;
              case IdfV40_KeyWords.Opp_Shape:
                if ((electricalPart.OppShape = GetShape(IdfV40_KeyWords.Opp_Shape)) == null)
                {
                  return null;
                }
                break;
              case IdfV40_KeyWords.Properties:
                if ((electricalPart.Properties = GetProperties()) == null)
                {
                  return null;
                }
                break;
              case IdfV40_KeyWords.Pins:
                if ((electricalPart.Pins = GetPins(electricalPart.Pins)) == null)
                {
                  return null;
                }
                break;
              case IdfV40_KeyWords.Annos:
                if ((electricalPart.Annos = GetAnnos(electricalPart.Annos)) == null)
                {
                  return null;
                }
                break;

              default:
                break;
            }
          }   // be a Keyword
          else
          {
            this.GetEnd();
          }
        } // != separator
      }  // more inSection
      while (this.Level > level);
      return electricalPart;
    } // Defines

    #endregion

    #region ANNOTATIONS
    IList<Annotation> GetAnnos(IList<Annotation> annosList)
    {
      // Appends each Annotation to annosList, which is created when null, and returns that list.
      int level = this.StartEntity(IdfV40_KeyWords.Annos);

      if (annosList == null)
      {
        annosList = new List<Annotation>();
      }
      if (this.GetOpen() == false)
      {
        return null;
      }

      do
      {
        if (this.IsSeparator() == null)
        {
          return null;
        }

        if (!this.Separator)
        {
          string keyWord = this.GetKeywordFromList(annosKeyWords);
          if (keyWord != null)
          {
            switch (keyWord)
            {
              case IdfV40_KeyWords.Annotation:
                Annotation tempAnnotation = GetAnnotation();
                if (tempAnnotation == null)
                {
                  return null;
                }
                annosList.Add(tempAnnotation);
                break;

              default:
                break;
            }  //switch
          }
          else
          {
            this.GetEnd();
          }
        } // != Separator
      } while (this.Level > level);
      // Extra GetEnd after the block, consuming a following ')' if present.
      this.GetEnd();
      return annosList;
    } // Defines

    Annotation GetAnnotation()
    {
      // Reads Level and Entities; any other text goes to GetFeatureBase. A failed Entities block
      // fails the annotation.
      int level = this.StartEntity(IdfV40_KeyWords.Annotation);
      if (this.GetStartSection() == false)
      {
        return null;
      }
      Annotation annotation = new Annotation();

      do
      {
        if (this.IsSeparator() == null)
        {
          return null;
        }

        if (!this.Separator)
        {
          string keyWord = this.GetKeywordFromList(annotationKeyWords);
          if (keyWord != null)
          {
            switch (keyWord)
            {
              case IdfV40_KeyWords.Level:
                // The annotation level is kept as text, not parsed as a number.
                annotation.Level = GetKeywordValueEnd(IdfV40_KeyWords.Level, true);
                break;
              case IdfV40_KeyWords.Entities:
                if ((annotation.Entities = GetEntities()) == null)
                {
                  return null;
                }
                break;
              default:
                break;
            }
          }   // be a Keyword
          else
          {
            GetFeatureBase(annotation);
          }
        } // != separator
      }  // more inSection
      while (this.Level > level);
      return annotation;
    } // Defines
        #endregion ANNOTTATION




    Entities GetEntities()
    {
      // Sorts each child entity into the list for its kind. Each list is created only when the
      // first entity of that kind appears, so kinds absent from the file leave their list null.
      // Any child parser that returns null fails the whole Entities block.
      int level = this.StartEntity(IdfV40_KeyWords.Entities);
      Entities entities = new Entities();

      if (this.GetOpen() == false)
      {
        return null;
      }

      do
      {
        if (this.IsSeparator() == null)
        {
          return null;
        }

        if (!this.Separator)
        {
          string keyWord = this.GetKeywordFromList(entitiesKeyWords);
          if (keyWord != null)
          {
            switch (keyWord)
            {
              case IdfV40_KeyWords.Pad:
                if (entities.Pads == null)
                {
                  entities.Pads = new List<Pad>();
                }
                Pad pad = GetPad();
                if (pad == null)
                {
                  return null;
                }
                entities.Pads.Add(pad);
                break;

              case IdfV40_KeyWords.Outline:
                if (entities.Outlines == null)
                {
                  entities.Outlines = new List<Outline>();
                }
                // This is the parameterless GetOutline that parses an Outline block, not the
                // helper that takes a BoardPart.
                Outline outline = GetOutline();
                if (outline == null)
                {
                  return null;
                }
                entities.Outlines.Add(outline);
                break;

              case IdfV40_KeyWords.Polyline:
                if (entities.Polylines == null)
                {
                  entities.Polylines = new List<Polyline>();
                }
                Polyline polyline = GetPolyline();
                if (polyline == null)
                {
                  return null;
                }
                entities.Polylines.Add(polyline);
                break;

              case IdfV40_KeyWords.Circle:
                if (entities.Circles == null)
                {
                  entities.Circles = new List<Idf_Circle>();
                }
                Idf_Circle circle = GetCircle();
                if (circle == null)
                {
                  return null;
                }
                entities.Circles.Add(circle);
                break;

              case IdfV40_KeyWords.Polycurve:
                if (entities.Polycurves == null)
                {
                  entities.Polycurves = new List<Polycurve>();
                }
                Polycurve polycurve = GetPolycurve();
                if (polycurve == null)
                {
                  return null;
                }
                entities.Polycurves.Add(polycurve);
                break;

              case IdfV40_KeyWords.Text:
                if (entities.Texts == null)
                {
                  entities.Texts = new List<Text>();
                }
                Text text = GetText();
                if (text == null)
                {
                  return null;
                }
                entities.Texts.Add(text);
                break;

              case IdfV40_KeyWords.Leader:
                if (entities.Leaders == null)
                {
                  entities.Leaders  = new List<Leader>();
                }
                Leader leader = GetLeader();
                if (leader == null)
                {
                  return null;
                }
                entities.Leaders.Add(leader);
                break;

              case IdfV40_KeyWords.Polygon:
                if (entities.Polygons == null)
                {
                  entities.Polygons = new List<Polygon>();
                }
                Polygon polygon = GetPolygon();
                if (polygon == null)
                {
                  return null;
                }
                entities.Polygons.Add(polygon);
                break;

              default:
                break;
            }  //switch
          }   // be a Keyword
          else
          {
            this.GetEnd();
          }
        } // != separator
      }  // more inSection
      while (this.Level > level);
      return entities;
    } // Defines








    PolycurveArea GetPolycurveArea()
    {
      // Vertices supplies the points; any other text is tried as a shared geometry field by
      // GetGeometryEntityBase.
      int level = this.StartEntity(IdfV40_KeyWords.Polycurve_Area);
      if (this.GetOpen() == false)
      {
        return null;
      }

      PolycurveArea  polycurveArea = new PolycurveArea();
      do
      {
        if (this.IsSeparator() == null)
        {
          return null;
        }
        if (!this.Separator)
        {
          string keyWord = this.GetKeywordFromList(polycurveAreaKeyWords);
          if (keyWord != null) 
          {
            switch (keyWord)
            {
              case IdfV40_KeyWords.Vertices:
                if ((polycurveArea.PointStructList = GetVertices()) == null)
                {
                  return null;
                }
                break;

              default:
                break;
            }  //switch
          }   //be a keyword
          else
          {
            GetGeometryEntityBase(polycurveArea);
          }
        } //!= Separator
      }  // More Section
      while (this.Level > level);
      return polycurveArea;
    } // Defines


    IList<PointStruct> GetVertices()
    {
      // Strips the keyword and reads triples until one is followed by ')'. Each triple is X, Y and
      // the included angle stored in IncAngle. The values array is reused, and each point takes
      // its three numbers before the next read overwrites it.
      GetKeywordValue(IdfV40_KeyWords.Vertices, false);
      List<PointStruct> pointList = new List<PointStruct>();
      double[] values = new double[3];
      bool End = false;

      do
      {
        // A false from GetTripleDouble, including a value that does not continue on the same line,
        // fails the whole vertex list.
        if (GetTripleDouble(ref End, ref values) == false)
        {
          return null;
        }
        PointStruct  point = new PointStruct();
        point.X = values[0];
        point.Y = values[1];
        point.IncAngle = values[2];
        pointList.Add(point);
      }
      while (End == false);
      return pointList;
    } // Defines


    Polycurve GetPolycurve()
    {
      // Width and Vertices; any other text goes to GetGeometryEntityBase. A failed Vertices list
      // fails the polycurve.
      int level = this.StartEntity(IdfV40_KeyWords.Polycurve);
      if (this.GetOpen() == false)
      {
        return null;
      }

      Polycurve   polycurve = new Polycurve();
      do
      {
        if (this.IsSeparator() == null)
        {
          return null;
        }
        if (!this.Separator)
        {
          string keyWord = this.GetKeywordFromList(polycurveKeyWords);
          if (keyWord != null) 
          {
            switch (keyWord)
            {
              case IdfV40_KeyWords.Width:
                // Width uses GetDoubleValueEnd here, while GetPolyline reads Width without the
                // trailing GetEnd.
                polycurve.Width = GetDoubleValueEnd(IdfV40_KeyWords.Width);
                break;

              case IdfV40_KeyWords.Vertices:
                if ((polycurve.PointStructList = GetVertices()) == null)
                {
                  return null;
                }
                break;

              default:
                break;
            }  //switch
          }   //be a keyword
          else
          {
            GetGeometryEntityBase(polycurve);
          }
        } //!= Separator
      }  // More Section
      while (this.Level > level);
      return polycurve;
    } // Defines

    Leader GetLeader()
    {
      // Leader flags, curve and properties. Curve and Properties results are stored without a null
      // test, so a failed curve leaves Curve null and parsing goes on.
      int level = this.StartEntity(IdfV40_KeyWords.Leader);
      if (this.GetOpen() == false)
      {
        return null;
      }

      Leader leader = new Leader ();
      do
      {
        if (this.IsSeparator() == null)
        {
          return null;
        }
        if (!this.Separator)
        {
          string keyWord = this.GetKeywordFromList(leaderKeyWords);
          if (keyWord != null) 
          {
            switch (keyWord)
            {
              case IdfV40_KeyWords.Entity_ID:
                leader.EntityId = this.GetIDValue(IdfV40_KeyWords.Entity_ID);
                break;
              case IdfV40_KeyWords.Arrow_Start:
                // Only the exact text True sets an arrow flag.
                leader.ArrowStart = (GetKeywordValueEnd(IdfV40_KeyWords.Arrow_Start, true) == "True" ? true : false);
                break;
              case IdfV40_KeyWords.Arrow_End:
                leader.ArrowEnd = (GetKeywordValueEnd(IdfV40_KeyWords.Arrow_End, true) == "True" ? true : false);
                break;
              case IdfV40_KeyWords.Curve:
                leader.Curve = GetCurve();
                break;
              case IdfV40_KeyWords.Properties:
                leader.Properties = GetProperties();
                break;
              default:
                break;
            }   // switch
          }  //keyword
          else
          {
            GetEnd();
          }
        }  // Separator
      }  // more section
      while (this.Level > level);
      return leader;
    } // Defines


    Text GetText()
    {
      // Text attributes. Color goes through GetColor, which scales percentages to 0–255, and
      // unmatched text goes to GetEnd.
      int level = this.StartEntity(IdfV40_KeyWords.Text);
      if (this.GetStartSection() == false)
      {
        return null;
      }
      
      Text text = new Text();
      do
      {
        if (this.IsSeparator() == null)
        {
          return null;
        }

        if (!this.Separator)
        {
          string keyWord = this.GetKeywordFromList(textKeyWords);
          if (keyWord != null)
          {
            switch (keyWord)
            {
              case IdfV40_KeyWords.Entity_ID:
                text.EntityId = GetIDValue(IdfV40_KeyWords.Entity_ID);
                break;
              case IdfV40_KeyWords.Color:
                // A colour that fails to parse comes back as White.
                text.Color = GetColor(IdfV40_KeyWords.Color);
                break;
              case IdfV40_KeyWords.XY_Loc:
                text.XYLoc = GetXYLoc();
                break;
              case IdfV40_KeyWords.Text_String:
                text.TextString = GetKeywordValueEnd(IdfV40_KeyWords.Text_String, true);
                break;
              case IdfV40_KeyWords.Height:
                text.Height = GetDoubleValueEnd(IdfV40_KeyWords.Height);
                break;
              case IdfV40_KeyWords.Width:
                text.Width = GetDoubleValueEnd(IdfV40_KeyWords.Width);
                break;
              case IdfV40_KeyWords.Rotation:
                text.Rotation = GetDoubleValueEnd(IdfV40_KeyWords.Rotation);
                break;
              case IdfV40_KeyWords.Slant:
                text.Slant = GetDoubleValueEnd(IdfV40_KeyWords.Slant);
                break;
              case IdfV40_KeyWords.Mirror:
                // Mirror needs the exact uppercase TRUE, unlike the True used by the arrow and
                // In_BOM flags.
                text.Mirror = (GetKeywordValueEnd(IdfV40_KeyWords.Mirror, true) == "TRUE" ? true : false);
                break;
              case IdfV40_KeyWords.Font:
                text.Font = GetKeywordValueEnd(IdfV40_KeyWords.Font, true);
                break;
              default:
                break;
            } //s w i t c h
          }   // be a Keyword
          else
          {
            GetEnd();
          }
        } // != separator
      }  // more inSection
      while (this.Level > level);
      return text;
    } // Defines


    // structural node
    IList<Pin> GetPins(IList<Pin> pinList)
    {
      // Appends each Pin to pinList, which is created when null; one failed pin fails the list. An
      // extra GetEnd follows the block.
      int level = this.StartEntity(IdfV40_KeyWords.Pins);

      if (pinList == null)
      {
        pinList = new List<Pin>();
      }
      if (this.GetOpen() == false)
      {
        return null;
      }

      do
      {
        if (this.IsSeparator() == null)
        {
          return null;
        }

        if (!this.Separator)
        {
          string keyWord = this.GetKeywordFromList(pinsKeyWords);
          if (keyWord != null)
          {
            switch (keyWord)
            {
              case IdfV40_KeyWords.Pin:
                Pin pin = GetPin();
                if (pin == null)
                {
                  return null;
                }
                pinList.Add(pin);
                break;

              default:
                break;
            }  //switch
          }
          else
          {
            this.GetEnd();
          }
        } //!= separator

      } while (this.Level > level);
      this.GetEnd();
      return pinList;
    } // Defines



    //Node
    Pin GetPin()
    {
      // Entity id, pin id, type and location of one pin; Type and Pin_ID are kept as text.
      int level = this.StartEntity(IdfV40_KeyWords.Pin);
      if (this.GetStartSection() == false)
      {
        return null;
      }

      Pin  pin = new Pin ();
      do
      {
        if (this.IsSeparator() == null)
        {
          return null;
        }

        if (!this.Separator)
        {
          string keyWord = this.GetKeywordFromList(pinKeyWords);
          if (keyWord != null) 
          {
            switch (keyWord)
            {
              case IdfV40_KeyWords.Entity_ID:
                pin.EntityId = GetIDValue(IdfV40_KeyWords.Entity_ID);
                break; 
              case IdfV40_KeyWords.Type:
                pin.Type = GetKeywordValueEnd(IdfV40_KeyWords.Type, true);
                break;
              case IdfV40_KeyWords.Pin_ID:
                pin.PinId = GetKeywordValueEnd(IdfV40_KeyWords.Pin_ID, true);
                break;
              case IdfV40_KeyWords.XY_Loc:
                pin.XYLoc = GetXYLoc();
                break;
              default:

                break;
            } //s w i t c h
          }   // be a Keyword
          else
          {
            this.GetEnd();
          }
        } // != separator
      }  // more inSection
      while (this.Level > level);
      return pin;
    } // Defines

    bool Idf_Parts()
    {
      // Top-level Parts block. Board_Part results go to m_reader.BoardPartsList, and electrical
      // and mechanical parts to m_reader.ComponentsList, each list created on first use. Any
      // failed part ends the read with false.
      int level = this.StartEntity(IdfV40_KeyWords.Parts);
      if (this.GetOpen() == false)
      {
        return false;
      }      


      do
      {
        if (this.IsSeparator() == null)
        {
          return false;
        }
        if (!this.Separator)
        {
          // boardPartKeyWords also holds keywords with no case here. A match on one of them
          // reaches default and consumes nothing, so GetNonBlank's repeat guard throws a few
          // passes later.
          string keyWord = this.GetKeywordFromList(boardPartKeyWords);
          if (keyWord != null)
          {
            switch (keyWord)
            {
              case IdfV40_KeyWords.Board_Part:
                if (m_reader.BoardPartsList == null)
                {
                  m_reader.BoardPartsList = new List<BoardPart>();
                }
                BoardPart board = GetBoardPart();
                if (board == null)
                {
                  return false;
                }
                m_reader.BoardPartsList.Add(board);
                break;

              case IdfV40_KeyWords.Electrical_Part:
                if (m_reader.ComponentsList == null)
                {
                  m_reader.ComponentsList = new List<IdfComponent>();
                }
                IdfComponent electricalPart = GetElectricalPart();
                if (electricalPart == null)
                {
                  return false;
                }
                // Electrical and mechanical parts share one list, in file order.
                m_reader.ComponentsList.Add(electricalPart);
                break;

              case IdfV40_KeyWords.Mechanical_Part:
                if (m_reader.ComponentsList == null)
                {
                  m_reader.ComponentsList = new List<IdfComponent>();
                }
                IdfComponent mechanicalPart = GetMechanicalPart();
                if (mechanicalPart == null)
                {
                  return false;
                }
                m_reader.ComponentsList.Add(mechanicalPart);
                break;

              default:
                break;
            }  //switch
          }
          else
          {
            this.GetEnd();
          }
        } // != Separator
      }  // More within Section
      while (this.Level > level);
      return true;
    } // Defines


    #region PARTS

    

    BoardPart GetBoardPart()
    {   // Note, the board Header is in BoardPart[0] if exists.
      // When board 0 has no PartName yet, this block fills board 0 itself; otherwise a new
      // BoardPart is made. GetBoard(0) must return a board here, since its PartName is read
      // directly.
      int level = this.StartEntity(IdfV40_KeyWords.Board_Part);
      BoardPart boardPart = null;
      if (GetBoard(0).PartName == null)
      {     // there is a header and we appear to be reading only a paart.
        boardPart = GetBoard(0);
      }
      else
      {
        boardPart = new BoardPart();
      }

      if (this.GetOpen() == false)
      {
        return null;
      }
      do
      {
        if (this.IsSeparator() == null)
        {
          return null;
        }

        if (!this.Separator)
        {
          string keyWord = this.GetKeywordFromList(boardDetailKeyWords);
          if (keyWord != null)
          {
            switch (keyWord)
            {
              case IdfV40_KeyWords.Entity_ID:
                boardPart.EntityId = GetIDValue(IdfV40_KeyWords.Entity_ID);
                break;
              case IdfV40_KeyWords.Part_Name:
                boardPart.PartName = GetKeywordValueEnd(IdfV40_KeyWords.Part_Name, true);
                break;
              case IdfV40_KeyWords.Units:
                boardPart.Units = GetKeywordValueEnd(IdfV40_KeyWords.Units, true);
                boardPart.Scale = GetScale(boardPart.Units);
                break;
              case IdfV40_KeyWords.Type:
                boardPart.Type = GetKeywordValueEnd(IdfV40_KeyWords.Type, true);
                break;
              case IdfV40_KeyWords.Shape:
                // The Shape block goes through GetShape with the Shape keyword itself.
                if ((boardPart.Shape = GetShape(IdfV40_KeyWords.Shape)) == null)
                {
                  return null;
                }
                break;              
              case IdfV40_KeyWords.Phy_Layers:
                // Phy_Layers holds Physical_Layer blocks, read by GetPhysicalLayers.
                if ((boardPart.PhysicalLayerList = GetPhysicalLayers()) == null)
                {
                  return null;
                }
                break;
              case IdfV40_KeyWords.Features:
                if ((boardPart.Features = GetFeatures()) == null)
                {
                  return null;
                }
                break;
              case IdfV40_KeyWords.Footprints:
                if ((boardPart.Footprints = GetFootprints()) == null)
                {
                  return null;
                }
                break;
              case IdfV40_KeyWords.Material:
                boardPart.Material = GetKeywordValueEnd(IdfV40_KeyWords.Material, true);
                break;
              case IdfV40_KeyWords.Properties:
                // A failed Properties block leaves Properties null without failing the part,
                // unlike a failed shape, layer list, features block or footprints block.
                boardPart.Properties = GetProperties();
                break;
              default:
                break;
            }
          }   // be a keyWord
          else
          {
            this.GetEnd();
          }
        } // != Separator
      }  // More defines       
      while (this.Level > level);
      return boardPart;
    } // defines





    Polyline GetPolyline()
    {
      // Width and XY_Pts; any other text goes to GetGeometryEntityBase. A missing or malformed
      // point list fails the polyline.
      int level = this.StartEntity(IdfV40_KeyWords.Polyline);
      if (this.GetOpen() == false)
      {
        return null;
      }

      Polyline     polyline = new Polyline ();

      do
      {
        if (this.IsSeparator() == null)
        {
          return null;
        }
        if (!this.Separator)
        {
          string keyWord = this.GetKeywordFromList(polylineKeyWords);
          if (keyWord != null) 
          {
            switch (keyWord)
            {
              case IdfV40_KeyWords.Width:
                // No GetEnd after Width: an unquoted number has already consumed a ')' that ends
                // it directly.
                polyline.Width = GetDoubleValue(IdfV40_KeyWords.Width); 
                break;

              case IdfV40_KeyWords.XY_Pts:
                polyline.PointStructList = GetXYPointList();
                if (polyline.PointStructList == null)
                {
                  return null;
                }                
                break;

              default:
                break;
            }  //s w i t c h
          }   // be a Keyword
          else
          {
            this.GetGeometryEntityBase(polyline);
          }
        } // != separator
      }  // more inSection
      while (this.Level > level);
      return polyline;
    } // Defines




    Curve GetCurve()
    {
      // A curve holds one Polyline; a later one replaces it, and a failed one fails the curve. An
      // extra GetEnd follows the block.
      int level = this.StartEntity(IdfV40_KeyWords.Curve);
      if (this.GetOpen() == false)
      {
        return null;
      }

      Curve curve = new Curve ();
      do
      {
        if (this.IsSeparator() == null)
        {
          return null;
        }
        if (!this.Separator)
        {
          string keyWord = this.GetKeywordFromList(curveKeyWords);
          if (keyWord != null) 
          {
            switch (keyWord)
            {
              case IdfV40_KeyWords.Polyline:
                curve.Polyline = GetPolyline();
                if (curve.Polyline == null)
                {
                  return null;
                }                
                break;
              default:
                break;
            }
          }   // be a keyWord
          else 
          {
            this.GetEnd();
          }
        }
      }  // More Section
      while (this.Level > level);
      this.GetEnd();
      return curve;
    } // Defines
    #endregion PARTS

    #region STRUCTURES
    Properties GetProperties()
    {
      // Known properties are read into a Properties object. Numeric ones go through MakeDouble, so
      // an empty or non-numeric value throws InvalidDouble rather than giving null.
      int level = this.StartEntity(IdfV40_KeyWords.Properties);
      if (this.GetOpen() == false)
      {
        return null;
      }

      Properties properties = new Properties ();
      do
      {
        if (this.IsSeparator() == null)
        {
          return null;
        }
        if (!this.Separator)
        {
          string keyWord = this.GetKeywordFromList(propertiesKeyWords);
          if (keyWord != null) 
          {
            switch (keyWord)
            {
              case IdfV40_KeyWords.XY_Loc:
                properties.XYLoc = GetXYLoc();
                break;
              case IdfV40_KeyWords.PadStack_Name:
                properties.PadStackName = GetKeywordValueEnd(IdfV40_KeyWords.PadStack_Name, true);
                break;
              case IdfV40_KeyWords.Part_Number:
                properties.Part_Number = GetKeywordValueEnd(IdfV40_KeyWords.Part_Number, true);
                break;
              case IdfV40_KeyWords.KI_Comp_Height:
                properties.KICompHeight = this.MakeDouble(GetKeywordValueEnd(IdfV40_KeyWords.KI_Comp_Height, true));
                break;
              case IdfV40_KeyWords.KO_Comp_Height:
                properties.KOCompHeight = MakeDouble(GetKeywordValueEnd(IdfV40_KeyWords.KO_Comp_Height, true));
                break;
              case "\"Phisical Layer":
                // The value is read and set aside, and then everything up to and including the
                // next double quote is skipped before GetEnd.
                GetKeywordValue("\"Phisical Layer", true);
                GetNonBlank();

                if (Line == null)
                {
                  return null;
                }
                while (Line[0] != '"')
                {
                  Line = Line.Substring(1, Line.Length - 1);
                }
                Line = Line.Substring(1, Line.Length - 1);
                GetEnd();
                break;
              case IdfV40_KeyWords.EL_Power_Nominal:
                properties.EL_Power_Nominal = MakeDouble(GetKeywordValueEnd(IdfV40_KeyWords.EL_Power_Nominal, true));
                break;
              case IdfV40_KeyWords.EL_Tolerance:
                properties.EL_Tolerance = MakeDouble(GetKeywordValueEnd(IdfV40_KeyWords.EL_Tolerance, true));
                break;
              case IdfV40_KeyWords.EL_Capacitance:
                properties.EL_Capacitance = MakeDouble(GetKeywordValueEnd(IdfV40_KeyWords.EL_Capacitance, true));
                break;
              default:
                break;
            }
          }   // be a Keyword
         else 
          {
            this.GetEnd();
          }
        }
      }  // More Section
      while (this.Level > level);
      // Extra GetEnd after the block, consuming a following ')' if present.
      this.GetEnd();
      return properties;
    } // Defines

    #region FEATURES
    Hole GetHole()
    {
      // Hole fields. A failed Outline fails the hole, while failed XY_Loc and Span values are
      // stored as null. Any other text goes to GetFeatureBase.
      int level = this.StartEntity(IdfV40_KeyWords.Hole);
      if (this.Line == null)
      {
        return null;
      }
      if (this.GetOpen() == false)
      {
        return null;
      }
      Hole  hole = new Hole();

      do
      {
        if (this.IsSeparator() == null)
        {
          return null;
        }
        if (!this.Separator)
        {
          string keyWord = this.GetKeywordFromList(holeKeyWords);
          if (keyWord != null) 
          {
            switch (keyWord)
            {
              case IdfV40_KeyWords.Type:
                hole.Type = GetKeywordValueEnd(IdfV40_KeyWords.Type, true);
                break;
              case IdfV40_KeyWords.Assoc_Pin_ID:
                hole.AssocPinId = GetIDValue(IdfV40_KeyWords.Assoc_Pin_ID);
                break;
              case IdfV40_KeyWords.Side:
                // Exact Top test; anything else gives BOTTOM.
                hole.Side = (GetKeywordValueEnd(IdfV40_KeyWords.Side, true) == "Top" ? BoardSide.TOP : BoardSide.BOTTOM);
                break;
              case IdfV40_KeyWords.Shape_Type:
                hole.ShapeType = GetKeywordValueEnd(IdfV40_KeyWords.Shape_Type, true);
                break;
              case IdfV40_KeyWords.Outline:
                if ((hole.Outline = GetOutline()) == null)
                {
                  return null;
                }
                break;
              case IdfV40_KeyWords.XY_Loc:
                hole.XYLoc = GetXYLoc();
                break;
              case IdfV40_KeyWords.Rotation:
                hole.Rotation = GetDoubleValueEnd(IdfV40_KeyWords.Rotation);
                break;
              case IdfV40_KeyWords.Span:
                // GetSpan gives two strings, or null when the pair cannot be read.
                hole.Span = GetSpan();
                break;
              case IdfV40_KeyWords.Plated:
                hole.Plated = GetKeywordValueEnd(IdfV40_KeyWords.Plated, true);
                break;
              case IdfV40_KeyWords.Net_Name:
                hole.NetName = GetKeywordValueEnd(IdfV40_KeyWords.Net_Name, true);
                break;
              default:
                break;
            }
          }   // be a Keyword
          else 
          {
            GetFeatureBase(hole);
          }
        }
      }  // More Section
      while (this.Level > level);
      return hole;
    } // Defines

    Pad GetPad()
    {
      // Pad fields. Layer gives a list of layer names through GetStringList, Geometry gives an id
      // through GetIDValue, and Testpoint needs the exact uppercase TRUE.
      int level = this.StartEntity(IdfV40_KeyWords.Pad);
      // Fetches text before the null test, because GetOpen reads Line[0] without checking for end
      // of input.
      GetNonBlank();
      if (this.Line == null)
      {
        return null;
      }
      if (this.GetOpen() == false)
      {
        return null;
      }

      Pad pad = new Pad ();
      do
      {
        if (this.IsSeparator() == null)
        {
          return null;
        }
        if (!this.Separator)
        {
          string keyWord = this.GetKeywordFromList(padKeyWords);
          if (keyWord != null) 
          {
            switch (keyWord)
            {
              case IdfV40_KeyWords.Type:
                pad.Type = GetKeywordValueEnd(IdfV40_KeyWords.Type, true);
                break;
              case IdfV40_KeyWords.Assoc_Pin_ID:
                pad.AssocPinId = GetIDValue(IdfV40_KeyWords.Assoc_Pin_ID);
                break;
              case IdfV40_KeyWords.Testpoint:
                pad.Testpoint = (GetKeywordValueEnd(IdfV40_KeyWords.Testpoint, true) == "TRUE" ? true : false);
                break;
              case IdfV40_KeyWords.XY_Loc:
                pad.XYLoc = GetXYLoc();
                break;
              case IdfV40_KeyWords.Rotation:
                pad.Rotation = GetDoubleValueEnd(IdfV40_KeyWords.Rotation);
                break;
              case IdfV40_KeyWords.Layer:
                // Layer here is a list of names, unlike the single Layer string of traces and
                // filled areas.
                pad.Layers = GetStringList(IdfV40_KeyWords.Layer);
                break;

              case IdfV40_KeyWords.Geometry:
                pad.Geometry = GetIDValue(IdfV40_KeyWords.Geometry);
                break;
              case IdfV40_KeyWords.Net_Name:
                pad.NetName = GetKeywordValueEnd(IdfV40_KeyWords.Net_Name, true);
                break;
              default:
                break;
            }   // swtich
          }   // be a Keyword
          else
          {
            GetFeatureBase(pad);
          }
        }
      }  // More Section
      while (this.Level > level);
      return pad;
    } // Defines

    Cutout GetCutout()
    {
      // A cutout holds an Outline, stored even when it is null; any other text goes to
      // GetFeatureBase.
      int level = this.StartEntity(IdfV40_KeyWords.Cutout);
      GetNonBlank();

      if (this.Line == null)
      {
        return null;
      }
      if (this.GetOpen() == false)
      {
        return null;
      }
      Cutout cutOut = new Cutout ();
      do
      {
        if (this.IsSeparator() == null)
        {
          return null;
        }
        if (!this.Separator)
        {
          string keyWord = this.GetKeywordFromList(cutoutKeyWords);
          if (keyWord != null) 
          {
            switch (keyWord)
            {
              case IdfV40_KeyWords.Outline:
                cutOut.Outline = GetOutline();
                break;
              default:
                break;
            }
          }   // be a Keyword
          else
          {
            GetFeatureBase(cutOut);
          }
        }
      }  // More Section
      while (this.Level > level);
      return cutOut;
    } // Defines

    Cavity GetCavity()
    {
      // Surface uses the exact Top test, Depth is a number, and a failed Outline fails the cavity.
      int level = this.StartEntity(IdfV40_KeyWords.Cavity);
      if (this.GetStartSection() == false)
      { 
        return null;
      }
      Cavity  cavity = new Cavity();

      do
      {
        if (this.IsSeparator() == null)
        {
          return null;
        }

        if (!this.Separator)
        {
          string keyWord = this.GetKeywordFromList(cavityKeyWords);
          if (keyWord != null) 
          {
            switch (keyWord)
            {
              case IdfV40_KeyWords.Surface:
                // Only Top gives TOP; any other surface text gives BOTTOM.
                cavity.Surface = (GetKeywordValueEnd(IdfV40_KeyWords.Surface, true) == "Top" ? BoardSide.TOP : BoardSide.BOTTOM);
                break;
              case IdfV40_KeyWords.Depth:
                cavity.Depth = GetDoubleValueEnd(IdfV40_KeyWords.Depth);
                break;
              case IdfV40_KeyWords.Outline:
                if ((cavity.Outline = GetOutline()) == null)
                {
                  return null;
                }
                break;
              default:
                break;
            }
          }   // be a Keyword
          else 
          {
            GetFeatureBase(cavity);
          }
        }
      }  // More Section
      while (this.Level > level);
      return cavity;
    } // Defines

    void GetFeatureBase(FeatureBase featureBase)
    {
      // Shared fallback for any FeatureBase. Entity_ID, Entity and EntityID all set EntityId, and
      // Feature_ID, Lock and Properties fill their fields. Text that matches none of them goes to
      // GetEnd, so callers can pass any leftover text here.
      string keyWord = this.GetKeywordFromList(featureBaseKeyWords);
      if (keyWord != null) 
      {
        switch (keyWord)
        {
          case IdfV40_KeyWords.Entity_ID:
            featureBase.EntityId = GetIDValue(IdfV40_KeyWords.Entity_ID);
            break;
          case IdfV40_KeyWords.Entity:
            featureBase.EntityId = GetIDValue(IdfV40_KeyWords.Entity);
            break;
          case IdfV40_KeyWords.EntityID:
            featureBase.EntityId = GetIDValue(IdfV40_KeyWords.EntityID);
            break;
          case IdfV40_KeyWords.Feature_ID:
            featureBase.FeatureID = GetKeywordValueEnd(IdfV40_KeyWords.Feature_ID, true);
            break;
          case IdfV40_KeyWords.Lock:
            // GetLock reads the value and then a ')' that follows it.
            featureBase.Lock = GetLock();
            break;
          case IdfV40_KeyWords.Properties:
            featureBase.Properties = GetProperties();
            break;
          default:
            break;
        }
      }
      else
      {
        this.GetEnd();
      }
    } // Defines

    Graphic GetGraphic()
    {
      // Layer, Type and Entities, then the feature fields handled inline rather than through
      // GetFeatureBase. Entity and EntityID match featureBaseKeyWords but reach default here and
      // consume nothing.
      int level = this.StartEntity(IdfV40_KeyWords.Graphic);
      if (this.GetStartSection() == false)
      {
        return null;
      }
      Graphic  graphic = new Graphic();
      do
      {
        if (this.IsSeparator() == null)
        {
          return null;
        }

        if (!this.Separator)
        {
          string keyWord = this.GetKeywordFromList(graphicKeyWords);
          if (keyWord != null) 
          {
            switch (keyWord)
            {
              case IdfV40_KeyWords.Layer:
                graphic.Layer = GetKeywordValueEnd(IdfV40_KeyWords.Layer, true);
                break;

              case IdfV40_KeyWords.Type:
                graphic.Type = GetKeywordValueEnd(IdfV40_KeyWords.Type, true);
                break;

              case IdfV40_KeyWords.Entities:
                if ((graphic.Entities = GetEntities()) == null)
                {
                  return null;
                }
                break;
              default:
                break;
            }
          }   // be a Keyword
          else
          {
            // Second match, against the shared feature fields; only text that matches neither
            // array reaches GetEnd.
            keyWord = this.GetKeywordFromList(featureBaseKeyWords);
            if (keyWord != null)
            {
              switch (keyWord)
              {
                case IdfV40_KeyWords.Entity_ID:
                  graphic.EntityId = GetIDValue(IdfV40_KeyWords.Entity_ID);
                  break;
                case IdfV40_KeyWords.Feature_ID:
                  graphic.FeatureID = GetKeywordValueEnd(IdfV40_KeyWords.Feature_ID, true);
                  break;
                case IdfV40_KeyWords.Lock:
                  graphic.Lock = GetLock();
                  break;
                case IdfV40_KeyWords.Properties:
                  graphic.Properties = GetProperties();
                  break;
                default:
                  break;
              }
            }
            else
            {
              this.GetEnd();
            }
          }
        }
      }  // More inSection
      while (this.Level > level);
      return graphic;
    } // Defines


    Figure GetFigure()
    {
      // A figure has its own Features block, parsed by GetFeatures, so features and figures can
      // nest recursively. Figure_ID is stored in FeatureID.
      int level = this.StartEntity(IdfV40_KeyWords.Figure);
      GetNonBlank();
      if (this.Line == null)
      {
        return null;
      }
      if (this.GetOpen() == false)
      {
        return null;
      }
      Figure  figure = new Figure();

      do
      {
        if (this.IsSeparator() == null)
        {
          return null;
        }
        if (!this.Separator)
        {
          string keyWord = this.GetKeywordFromList(figureKeyWords);
          if (keyWord != null) 
          {
            switch (keyWord)
            {
              case IdfV40_KeyWords.Figure_ID:
                figure.FeatureID = GetKeywordValueEnd(IdfV40_KeyWords.Figure_ID, true);
                break;
              case IdfV40_KeyWords.Figure_Name:
                figure.FigureName = GetKeywordValueEnd(IdfV40_KeyWords.Figure_Name, true);
                break;
              case IdfV40_KeyWords.Units:
                figure.Units = GetKeywordValueEnd(IdfV40_KeyWords.Units, true);
                // The figure's Units set its own Scale through GetScale.
                figure.Scale = GetScale(figure.Units);
                break;
              case IdfV40_KeyWords.XY_Loc:
                figure.XYLoc = GetXYLoc();
                break;
              case IdfV40_KeyWords.Side :
                figure.BoardSide = (GetKeywordValueEnd(IdfV40_KeyWords.Side, true) == "Top" ? BoardSide.TOP : BoardSide.BOTTOM);
                break;
              case IdfV40_KeyWords.Rotation:
                figure.Rotation = GetDoubleValueEnd(IdfV40_KeyWords.Rotation);
                break;
              case IdfV40_KeyWords.Features:
                if ((figure.Features = GetFeatures()) == null)
                {
                  return null;
                }
                break;
              default:
                break;
            }

          }   // be a Keyword
          else
          {
            GetFeatureBase(figure);
          }
        }
      }  // More Section
      while (this.Level > level);
      return figure;
    } // Defines

    FilledArea GetFilledArea()
    {
      // Layer, Outline, Voids and net name. A failed Outline fails the area, while a null from
      // GetVoids is stored as it is.
      int level = this.StartEntity(IdfV40_KeyWords.Filled_Area);
      if (this.GetStartSection() == false)
      {
        return null;
      }
      FilledArea  filledArea = new FilledArea();      
      do
      {
        if (this.IsSeparator() == null)
        {
          return null;

        }
        if (!this.Separator)
        {
          string keyWord = this.GetKeywordFromList(filledAreaKeyWords);
          if (keyWord != null) 
          {
            switch (keyWord)
            {
              case IdfV40_KeyWords.Layer:
                filledArea.Layer = GetKeywordValueEnd(IdfV40_KeyWords.Layer, true);
                break;
              case IdfV40_KeyWords.Outline:
                if ((filledArea.Outline = GetOutline()) == null)
                {
                  return null;
                }
                break;
              case IdfV40_KeyWords.Voids:
                filledArea.Voids = GetVoids();
                break;
              case IdfV40_KeyWords.Net_Name:
                filledArea.NetName = GetKeywordValueEnd(IdfV40_KeyWords.Net_Name, true);
                break;
              default:
                break;

            }   // s w i t c h
          }   // be a Keyword
          else
          {
            GetFeatureBase(filledArea);
          }
        }
      }  // More Section
      while (this.Level > level);
      return filledArea;
    } // Defines

    Voids GetVoids()
    {
      // Polygons and circles each go into their own list, created on first use; the net name is
      // kept as text.
      int level = this.StartEntity(IdfV40_KeyWords.Voids);
      if (this.GetStartSection() == false)
      {
        return null;
      }
      Voids  voids = new Voids();
      do
      {
        if (this.IsSeparator() == null)
        {
          return null;
        }

        if (!this.Separator)
        {
          string keyWord = this.GetKeywordFromList(voidsKeyWords);
          if (keyWord != null) 
          {
            switch (keyWord)
            {
              case IdfV40_KeyWords.Polygon:
                // A polygon that fails to parse fails the whole voids block.
                Polygon polygon = GetPolygon();
                if (polygon == null)
                {
                  return null;
                }
                if (voids.Polygons == null)
                {
                  voids.Polygons = new List<Polygon>();
                }
                voids.Polygons.Add(polygon);
                break;
              case IdfV40_KeyWords.Circle:
                // Circles are handled the same way, so a failed circle fails the voids block.
                Idf_Circle circle = GetCircle();
                if (circle == null)
                {
                  return null;
                }
                if (voids.Circles == null)
                {
                  voids.Circles = new List<Idf_Circle>();
                }
                voids.Circles.Add(circle);
                break;
              case IdfV40_KeyWords.Net_Name:
                voids.NetName = GetKeywordValueEnd(IdfV40_KeyWords.Net_Name, true);
                break;
              default:
                break;
            }
          }   // be a Keyword
          else
          {
            this.GetEnd();
          }
        }
      }  // More Section
      while (this.Level > level);
      return voids;
    } // Defines

    Trace GetTrace()
    {
      // Layer, net name and a Curve that must parse; any other text goes to GetFeatureBase.
      int level = this.StartEntity(IdfV40_KeyWords.Trace);
      if (this.GetStartSection() == false)
      {
        return null;
      }

      Trace trace = new Trace ();
      do
      {
        if (this.IsSeparator() == null)
        {
          return null;
        }

        if (!this.Separator)
        {
          string keyWord = this.GetKeywordFromList(traceKeyWords);
          if (keyWord != null) 
          {
            switch (keyWord)
            {
              case IdfV40_KeyWords.Layer:
                trace.Layer = GetKeywordValueEnd(IdfV40_KeyWords.Layer, true);
                break;
              case IdfV40_KeyWords.Net_Name:
                trace.NetName = GetKeywordValueEnd(IdfV40_KeyWords.Net_Name, true);
                break;
              case IdfV40_KeyWords.Curve:
                if ((trace.Curve = GetCurve()) == null)
                {
                  return null;
                }
                break;
              default:
                break;
            }
          }   // be a Keyword
          else
          {
            GetFeatureBase(trace);
          }
        }
      }  // More Section
      while (this.Level > level);
      return trace;
    } // Defines

    Keepin GetKeepin()
    {
      // Layers and Layer both fill Layers, so the later entry wins. Type is mapped by
      // GetKeepinoutType, which also consumes the end of the value.
      int level = this.StartEntity(IdfV40_KeyWords.Keepin);
      if (this.GetStartSection() == false)
      {
        return null;
      }
      Keepin  keepin = new Keepin();

      do
      {
        if (this.IsSeparator() == null)
        {
          return null;
        }
        if (!this.Separator)
        {
          string keyWord = this.GetKeywordFromList(keepinKeyWords);
          if (keyWord != null) 
          {
            switch (keyWord)
            {
              case IdfV40_KeyWords.Layers:
                keepin.Layers = GetStringList(IdfV40_KeyWords.Layers);
                break;
              case IdfV40_KeyWords.Layer:
                keepin.Layers = GetStringList(IdfV40_KeyWords.Layer);
                break;
              case IdfV40_KeyWords.Type:
                // GetKeywordValue, not the End form, because GetKeepinoutType calls GetEnd itself.
                keepin.Type = GetKeepinoutType(GetKeywordValue(IdfV40_KeyWords.Type, true));
                break;
              case IdfV40_KeyWords.Outline:
                if ((keepin.Outline = GetOutline()) == null)
                {
                  return null;
                }
                break;
              default:
                break;
            }
          }   // be a Keyword
          else
          {
            GetFeatureBase(keepin);
          }
        }
      }  // More Section
      while (this.Level > level);
      return keepin;
    } // Defines

    KeepinoutType GetKeepinoutType(string val)
    {
      // Exact, case-sensitive mapping of a keepin or keepout type name; unknown text gives
      // UNKNOWN.
      KeepinoutType type = KeepinoutType.UNKNOWN;
      if (val == "Trace_All")
      {
        type = KeepinoutType.TRACE;
      }
      else if (val == "Comp_By_Height")
      {
        type = KeepinoutType.COMP_BY_HEIGHT;
      }
      else if (val == "Route_All")
      {
        type = KeepinoutType.ROUTE;
      }
      else if (val == "Via_All")
      {
        type = KeepinoutType.VIA;
      }
      else if (val == "Testpoint_All")
      {
        type = KeepinoutType.TESTPOINT;
      }
      else if (val == "Silkscreen_All")
      {
        type = KeepinoutType.SILKSCREEN;
      }
      else if (val == "Hole_All")
      {
        type = KeepinoutType.HOLE;
      }
      // The value's closing ')' is consumed here for both Keepin and Keepout.
      this.GetEnd();
      return type;

    } // Defines

    Keepout GetKeepout()
    {
      // Same fields as GetKeepin plus Lock, matched against keepoutKeyWords.
      int level = this.StartEntity(IdfV40_KeyWords.Keepout);
      if (this.GetStartSection() == false)
      {
        return null;
      }
      Keepout  keepout = new Keepout();
      do
      {
        if (this.IsSeparator() == null)
        {
          return null;
        }

        if (!this.Separator)
        {
          string keyWord = this.GetKeywordFromList(keepoutKeyWords);
          if (keyWord != null) 
          {
            switch (keyWord)
            {
              case IdfV40_KeyWords.Layers:
                keepout.Layers = GetStringList(IdfV40_KeyWords.Layers);
                break;
              case IdfV40_KeyWords.Layer:
                keepout.Layers = GetStringList(IdfV40_KeyWords.Layer);
                break;
              case IdfV40_KeyWords.Lock:
                keepout.Lock = GetLock();
                break;
              case IdfV40_KeyWords.Type:
                keepout.Type = GetKeepinoutType(GetKeywordValue(IdfV40_KeyWords.Type, true));
                break;
              case IdfV40_KeyWords.Outline:
                if ((keepout.Outline = GetOutline()) == null)
                {
                  return null;
                }
                break;
              default:
                break;
            }
          }   // be a Keyword
          else
          {
            GetFeatureBase(keepout);
          }
        }
      }  // More Section
      while (this.Level > level);
      return keepout;
    } // Defines

    Footprint GetFootprint()
    {
      // Footprint fields. Units set Scale, Side uses the exact Top test, and Features must parse,
      // while Properties are stored without a null test.
      int level = this.StartEntity(IdfV40_KeyWords.Footprint);
      if (this.GetStartSection() == false)
      {
        return null;
      }
      Footprint  footprint = new Footprint();
      do
      {
        if (this.IsSeparator() == null)
        {
          return null;
        }

        if (!this.Separator)
        {
          string keyWord = this.GetKeywordFromList(footprintKeyWords);
          if (keyWord != null) 
          {
            switch (keyWord)
            {
              case IdfV40_KeyWords.Entity_ID:
                footprint.EntityId = GetIDValue(IdfV40_KeyWords.Entity_ID);
                break;
              case IdfV40_KeyWords.Assoc_Instance:
                footprint.AssocInstance = GetKeywordValueEnd(IdfV40_KeyWords.Assoc_Instance, true);
                break;
              case IdfV40_KeyWords.Units:
                footprint.Units = GetKeywordValueEnd(IdfV40_KeyWords.Units, true);
                footprint.Scale = GetScale(footprint.Units);
                break;
              case IdfV40_KeyWords.Lock:
                footprint.Lock = GetLock();
                break;
              case IdfV40_KeyWords.XY_Loc :
                footprint.XYLoc = GetXYLoc();
                break;
              case IdfV40_KeyWords.Side:
                footprint.Side = (GetKeywordValueEnd(IdfV40_KeyWords.Side, true) == "Top" ? BoardSide.TOP : BoardSide.BOTTOM);
                break;
              case IdfV40_KeyWords.Rotation:
                footprint.Rotation = GetDoubleValueEnd(IdfV40_KeyWords.Rotation);
                break;
              case IdfV40_KeyWords.Features:
                if ((footprint.Features = GetFeatures()) == null)
                {
                  return null;
                }
                break;
              case IdfV40_KeyWords.Properties:
                footprint.Properties = GetProperties();
                break;
              default:
                break;
            }
          }   // be a Keyword
          else
          {
            this.GetEnd();
          }
        }
      }  // More Section
      while (this.Level > level);
      return footprint;
    } // Defines

    /// <summary>
    /// Returns an empty list when the block holds no footprint. Null means a parse failure, and
    /// the caller treats that null as a failure.
    /// </summary>
    IList<Footprint> GetFootprints()
    {
      // Extra GetEnd after the loop, as in the other list readers.
      int level = this.StartEntity(IdfV40_KeyWords.Footprints);
      
      IList<Footprint> footprintList = new List<Footprint>();

      if (this.GetOpen() == false)
      {
        return null;
      }
      do
      {
        if (this.IsSeparator() == null)
        {
          return null;
        }

        if (!this.Separator)
        {
          string keyWord = this.GetKeywordFromList(footprintsKeyWords);
          if (keyWord != null) 
          {
            switch (keyWord)
            {
              case IdfV40_KeyWords.Footprint:
                if (footprintList == null)
                {
                  footprintList = new List<Footprint>();
                }
                Footprint footprint = GetFootprint();
                if (footprint == null)
                {
                  return null;
                }
                footprintList.Add(footprint);
                break;
              default:
                break;
            } //s w i t c h
          }   // be a Keyword
          else
          {
            this.GetEnd();
          }
        }
      }  // More Section
      while (this.Level > level);
      this.GetEnd();
      return footprintList;
    } // Defines

    FeatureLists GetFeatures()
    {
      // Sorts each feature block into the FeatureLists list for its kind, creating each list on
      // first use, so kinds absent from the file leave their list null. One failed feature fails
      // the whole Features block.
      int level = this.StartEntity(IdfV40_KeyWords.Features);

      FeatureLists featureList = new FeatureLists();

      if (this.GetOpen() == false)
      {
        return null;
      }

      do
      {
        if (this.IsSeparator() == null)
        {
          return null;
        }

        if (!this.Separator)
        {
          string keyWord = this.GetKeywordFromList(featuresKeyWords);
          if (keyWord != null)
          {
            switch (keyWord)
            {
              case IdfV40_KeyWords.Trace:
                if (featureList.TraceList == null)
                {
                  featureList.TraceList = new List<Trace>();
                }
                Trace trace = GetTrace();
                if (trace == null)
                {
                  return null;
                }
                featureList.TraceList.Add(trace);
                break;

              case IdfV40_KeyWords.Keepout:
                if (featureList.KeepoutList == null)
                {
                  featureList.KeepoutList = new List<Keepout> ();
                }
                Keepout keepout = GetKeepout();
                if (keepout == null)
                {
                  return null;
                }
                featureList.KeepoutList.Add(keepout);
                break;

              case IdfV40_KeyWords.Keepin:
                if (featureList.KeepinList == null)
                {
                  featureList.KeepinList = new List<Keepin>();
                }
                Keepin keepin = GetKeepin();
                if (keepin == null)
                {
                  return null;
                }
                featureList.KeepinList.Add(keepin);
                break;

              case IdfV40_KeyWords.Filled_Area :
                if (featureList.FilledAreaList == null)
                {
                  featureList.FilledAreaList = new List<FilledArea>();
                }
                FilledArea filledArea = GetFilledArea();
                if (filledArea == null)
                {
                  return null;
                }
                featureList.FilledAreaList.Add(filledArea);
                break;

              case IdfV40_KeyWords.Hole:
                if (featureList.HoleList == null)
                {
                  featureList.HoleList = new List<Hole>();
                }
                Hole hole = GetHole();
                if (hole == null)
                {
                  return null;
                }
                featureList.HoleList.Add(hole);
                break;

              case IdfV40_KeyWords.Pad:
                if (featureList.PadList == null)
                {
                  featureList.PadList = new List<Pad>();
                }
                Pad pad = GetPad();
                if (pad == null)
                {
                  return null;
                }
                featureList.PadList.Add(pad);
                break;

              case IdfV40_KeyWords.Figure:
                if (featureList.FigureList == null)
                {
                  featureList.FigureList = new List<Figure>();
                }
                Figure figure = GetFigure();
                if (figure == null)
                {
                  return null;
                }
                featureList.FigureList.Add(figure);
                break;

              case IdfV40_KeyWords.Cutout:
                if (featureList.CutoutList == null)
                {
                  featureList.CutoutList = new List<Cutout>();
                }
                Cutout cutout = GetCutout();
                if (cutout == null)
                {
                  return null;
                }
                featureList.CutoutList.Add(cutout);
                break;

              case IdfV40_KeyWords.Annotation:
                if (featureList.AnnotationList == null)
                {
                  featureList.AnnotationList = new List<Annotation>();
                }
                Annotation annotation = GetAnnotation();
                if (annotation == null)
                {
                  return null;
                }
                featureList.AnnotationList.Add(annotation);
                break;

              case IdfV40_KeyWords.Graphic:
                if (featureList.GraphicList == null)
                {
                  featureList.GraphicList = new List<Graphic>();
                }
                Graphic graphic = GetGraphic();
                if (graphic == null)
                {
                  return null;
                }
                featureList.GraphicList.Add(graphic);
                break;

              case IdfV40_KeyWords.Cavity:
                if (featureList.CavityList == null)
                {
                  featureList.CavityList = new List<Cavity>();
                }
                Cavity cavity = GetCavity();
                if (cavity == null)
                {
                  return null;
                }
                featureList.CavityList.Add(cavity);
                break;
              default:
                break;
            }  //switch
          }
          else
          {
            this.GetEnd();
          }
        }
      }  // More within Section
      while (this.Level > level);

      // Extra GetEnd after the block, consuming a following ')' if present.
      this.GetEnd();
      return featureList;
    } // Defines
    #endregion FEATURES

    #region PHYSICALLAYERS

    PhysicalLayer GetPhysicalLayer()
    {
      // Layer name, type, integer position and thickness. Position goes through MakeInt and throws
      // on a non-integer.
      int level = this.StartEntity(IdfV40_KeyWords.Physical_Layer);
      if (this.GetStartSection() == false)
      {
        return null;
      }
      
      PhysicalLayer physicalLayer = new PhysicalLayer();

      do
      {
        if (this.IsSeparator() == null)
        {
          return null;
        }

        if (!this.Separator)
        {
          string keyWord = this.GetKeywordFromList(physicalLayerKeyWords);
          if (keyWord != null)
          {
            switch (keyWord)
            {
              case IdfV40_KeyWords.Entity_ID:
                physicalLayer.EntityId = GetIDValue(IdfV40_KeyWords.Entity_ID);
                break;
              case IdfV40_KeyWords.Layer_Name:
                physicalLayer.LayerName = GetKeywordValueEnd(IdfV40_KeyWords.Layer_Name, true);
                break;
              case IdfV40_KeyWords.Type:
                // The Type text goes through GetLayerType, so a missing or unknown type becomes
                // CONDUCTIVE.
                physicalLayer.Type = GetLayerType(GetKeywordValueEnd(IdfV40_KeyWords.Type, true));
                break;
              case IdfV40_KeyWords.Position:
                physicalLayer.Position = GetIntValueEnd(IdfV40_KeyWords.Position);
                break;
              case IdfV40_KeyWords.Thickness:
                physicalLayer.Thickness = GetDoubleValueEnd(IdfV40_KeyWords.Thickness);
                break;
              default:
                break;
            }  //switch
          }
          else
          {
            this.GetEnd();
          }
        }
      }  // More within Section
      while (this.Level > level);
      return physicalLayer;
    } // Defines

    PhysicalLayerType GetLayerType(string typeString)
    {
      // Exact mapping; unknown text falls back to CONDUCTIVE, the same result as Conductive.
      PhysicalLayerType physicalLayerType = PhysicalLayerType.CONDUCTIVE;
      if (typeString == "Conductive")
      {
        physicalLayerType = PhysicalLayerType.CONDUCTIVE;
      }
      else if (typeString == "Dielectric")
      {
        physicalLayerType = PhysicalLayerType.DIELECTRIC;
      }
      else if (typeString == "Silkscreen")
      {
        physicalLayerType = PhysicalLayerType.SILKSCREEN;
      }
      return physicalLayerType;
    }

    IList<PhysicalLayer> GetPhysicalLayers()
    {
      // Collects Physical_Layer blocks; one failed layer fails the list, and an extra GetEnd
      // follows the block.
      int level = this.StartEntity(IdfV40_KeyWords.Phy_Layers);
      IList<PhysicalLayer> physicalLayerList = new List<PhysicalLayer>();

      if (this.GetOpen() == false)
      {
        return null;
      }

      do
      {
        if (this.IsSeparator() == null)
        {
          return null;
        }

        if (!this.Separator)
        {
          string keyWord = this.GetKeywordFromList(physicalLayersKeyWords);
          if (keyWord != null)
          {
            switch (keyWord)
            {

              case IdfV40_KeyWords.Physical_Layer:
                PhysicalLayer physicalLayer = GetPhysicalLayer();
                if (physicalLayer == null)
                {
                  return null;
                }                
                physicalLayerList.Add(physicalLayer);
                break;             

              default:
                break;
            }  //switch
          }
          else
          {
            this.GetEnd();
          }
        }
      }  // More within Section
      while (this.Level > level);

      this.GetEnd();
      return physicalLayerList;
    } // Defines
    #endregion PHYSICALLAYER

      
    

    Shape GetShape(string inKeyword)
    {
      // The same Shape block appears under Shape, Mnt_Shape and Opp_Shape, so the caller passes
      // the keyword that StartEntity must strip. Only Extrusion is recognised, and a failed
      // extrusion fails the shape.
      int level = this.StartEntity(inKeyword);
      Shape  shape = new Shape();
      if (this.GetOpen() == false)
      {
        return null;
      }

      do
      {
        if (this.IsSeparator() == null)
        {
          return null;
        }

        if (!this.Separator)
        {
          string keyWord = this.GetKeywordFromList(shapeKeyWords);
          if (keyWord != null)
          {
            switch (keyWord)
            {
              case IdfV40_KeyWords.Extrusion:
                if ((shape.Extrusion = GetExtrusion()) == null)
                {
                  return null;
                }
                break;

              default:
                break;
            }  //switch
          }
          else
          {
            this.GetEnd();
          }
        }
      }  // More within Section
      while (this.Level > level);
      this.GetEnd();
      return shape;
    } // Defines


    Extrusion GetExtrusion()
    {
      // Top and bottom heights and an Outline that must parse; any other text goes to
      // GetFeatureBase.
      int level = this.StartEntity(IdfV40_KeyWords.Extrusion);
      if (this.GetOpen() == false)
      {
        return null;
      }
      Extrusion extrusion = new Extrusion();

      do
      {
        if (this.IsSeparator() == null)
        {
          return null;
        }

        if (!this.Separator)
        {
          string keyWord = this.GetKeywordFromList(extrusionKeyWords);
          if (keyWord != null)
          {
            switch (keyWord)
            {
              case IdfV40_KeyWords.Top_Height:
                extrusion.TopHeight = GetDoubleValueEnd(IdfV40_KeyWords.Top_Height);
                break;
              case IdfV40_KeyWords.Bot_Height:
                extrusion.BottomHeight = GetDoubleValueEnd(IdfV40_KeyWords.Bot_Height);
                break;
              case IdfV40_KeyWords.Outline:
                if ((extrusion.Outline = GetOutline()) == null)
                {
                  return null;
                }
                break;
              default:
                break;
            }  //switch
          }
          else
          {
            GetFeatureBase(extrusion);
          }
        }
      }  // More within Section
      while (this.Level > level);
      return extrusion;
    } // Defines


    Outline GetOutline()
    {
      // An outline holds at most one polygon, polycurve area, polyline and circle, each replacing
      // an earlier one, plus any number of texts and a # reference id. Any failed child fails the
      // outline.
      int level = this.StartEntity(IdfV40_KeyWords.Outline);
      if (this.GetOpen() == false)
      {
        return null;
      }
      Outline  outline = new Outline();

      do
      {
        if (this.IsSeparator() == null)
        {
          return null;
        }

        if (!this.Separator)
        {
          string keyWord = this.GetKeywordFromList(outlineKeyWords);
          if (keyWord != null)
          {
            switch (keyWord)
            {
              case IdfV40_KeyWords.Polygon:
                if ((outline.Polygon = GetPolygon()) == null)
                {
                  return null;
                }
                break;

              case IdfV40_KeyWords.Polycurve_Area:
                if ((outline.PolycurveArea = GetPolycurveArea()) == null)
                {
                  return null;
                }
                break;

              case IdfV40_KeyWords.Polyline:
                if ((outline.Polyline = GetPolyline()) == null)
                {
                  return null;
                }
                break;

              case IdfV40_KeyWords.Text:
                // Texts accumulate in TextList, which is created with the first one.
                Text text = GetText();
                if (text == null)
                {
                  return null;
                }
                if (outline.TextList == null)
                {
                  outline.TextList = new List<Text>();
                }
                outline.TextList.Add(text);
                break;

              case IdfV40_KeyWords.Circle:
                if ((outline.Circle = GetCircle()) == null)
                {
                  return null;
                }
                break;

              case "#":
                // For #12 the number follows the # directly, so GetIDValue reads it without a '('
                // and gives 12.
                outline.ReferenceID = GetIDValue("#");
                break;

              default:
                break;
            }  //switch
          }   // be a Keyword
          else
          {
            this.GetEnd();
          }
        }
      }  // More within Section
      while (this.Level > level);
      return outline;
    } // Defines
    #endregion STRUCTURES

    // structural node
    Idf_Circle GetCircle()
    {
      // Radius, read without a trailing GetEnd, and location; any other text goes to
      // GetGeometryEntityBase. An extra GetEnd follows the block.
      int level = this.StartEntity(IdfV40_KeyWords.Circle);
      if (this.GetOpen() == false)
      {
        return null;
      }
      
      Idf_Circle circle = new Idf_Circle();

      do
      {
        if (this.IsSeparator() == null)
        {
          return null;
        }

        if (!this.Separator)        
        {
          string keyWord = this.GetKeywordFromList(circleKeyWords);
          if (keyWord != null) 
          {
            switch (keyWord)
            {
              case IdfV40_KeyWords.Radius:
                circle.Radius = GetDoubleValue(IdfV40_KeyWords.Radius);
                break;
              case IdfV40_KeyWords.XY_Loc:
                circle.XYLoc = GetXYLoc();
                break;
              default:
                break;
            }
          }  // be a Keyword
          else
          {
            this.GetGeometryEntityBase(circle);
          }
        }   // != separator
      }  // more inSection
      while (this.Level > level);
      this.GetEnd();
      return circle;
    } // Defines

    void GetGeometryEntityBase(Idf_Entity entity)
    {
      // Shared fallback for geometry entities. All three id spellings set EntityId, line and fill
      // colours go through GetColor, and unmatched text goes to GetEnd.
      string keyWord = this.GetKeywordFromList(geometryBaseKeyWords);
      if (keyWord != null)
      {
        switch (keyWord)
        {
          case IdfV40_KeyWords.Entity_ID:
            entity.EntityId = GetIDValue(IdfV40_KeyWords.Entity_ID);
            break;
          case IdfV40_KeyWords.Entity:
            entity.EntityId = GetIDValue(IdfV40_KeyWords.Entity);
            break;
          case IdfV40_KeyWords.EntityID:
            entity.EntityId = GetIDValue(IdfV40_KeyWords.EntityID);
            break;
          case IdfV40_KeyWords.Line_Color:
            entity.LineColor = GetColor(IdfV40_KeyWords.Line_Color);
            break;
          case IdfV40_KeyWords.Fill_Color:
            entity.FillColor = GetColor(IdfV40_KeyWords.Fill_Color);
            break;
          case IdfV40_KeyWords.Line_Font:
            entity.LineFont = GetKeywordValueEnd(IdfV40_KeyWords.Line_Font, true);
            break;
          case IdfV40_KeyWords.Properties:
            entity.Properties = GetProperties();
            break;
          default:
            break;
        }
      }
      else
      {
        this.GetEnd();
      }
    } // Defines



    Polygon GetPolygon()
    {
      // Width and XY_Pts; a failed point list fails the polygon, and any other text goes to
      // GetGeometryEntityBase.
      int level = this.StartEntity(IdfV40_KeyWords.Polygon);
      if (this.GetOpen() == false)
      {
        return null;
      }
      Polygon polygon = new Polygon();

      do
      {
        if (this.IsSeparator() == null)
        {
          return null;
        }
        if (!this.Separator)
        {
          string keyWord = this.GetKeywordFromList(polygonKeyWords);
          if (keyWord != null)
          {
            switch (keyWord)
            {
              case IdfV40_KeyWords.Width:
                polygon.Width = GetDoubleValue(IdfV40_KeyWords.Width);
                break;

              case IdfV40_KeyWords.XY_Pts:
                if ((polygon.PointStructList = GetXYPointList()) == null)
                {
                  return null;
                }
                break;

              default:
                break;
            }  //switch
          }   // be a Keyword
          else
          {
            GetGeometryEntityBase(polygon);
          }
        }
      }  // More within Section
      while (this.Level > level);
      return polygon;
    } // Defines

    IList<PointStruct> GetXYPointList()
    {
      // Strips XY_Pts, requires '(' and reads pairs until one is followed by ')'. A failed pair
      // gives null, and MakeDouble throws on a non-number.
      GetKeywordValue(IdfV40_KeyWords.XY_Pts, false);
      if (this.GetOpen() == false)
      {
        return null;
      }
      IList<PointStruct> pointList = new List<PointStruct>();
      double[] values = new double[2];
      bool End = false;
      do
      {
        if (getPairDouble(ref End, ref values) == false)
        {
          return null;
        }
        PointStruct point = new PointStruct();
        point.X = values[0];
        point.Y = values[1];
        pointList.Add(point);
      }
      while (End == false);
      return pointList;
    } // Defines


    Color GetColor(string keyWord)
    {
      // Reads three percentages and scales each to 0–255 as value × 255 / 100, truncated, so 50
      // gives 127 and 100 gives 255. A triple that fails to parse gives White.
      double[] values = new double[3];
      bool End = false;
      GetKeywordValue(keyWord, false);
      if (GetTripleDouble(ref End, ref values) == false)
      {
        return Color.White;
      }

      int[] colors = new int[3];
      for (int i = 0; i < 3; i++)
      {
        // Color.FromArgb throws for a component outside 0–255, so a percentage such as 101, which
        // scales to 257, raises an exception.
        colors[i] = (int)(values[i] * 255.0 / 100.0);
      }
      return Color.FromArgb(colors[0], colors[1], colors[2]);
    } // Defines

    #region REFERENCEDENTITITES

    bool Idf_RefEntities()
    {
      // Top-level block of referenced entities. Circles, physical layers, polygons and polycurve
      // areas are appended in file order to m_reader.RefEntitiesList. The list is created on first
      // use even if the block then fails to open, and any failed entity ends the read with false.
      int level = this.StartEntity(IdfV40_KeyWords.Ref_Entities);
      if (m_reader.RefEntitiesList == null)
      {
        m_reader.RefEntitiesList = new List<Idf_BaseEntity>();
      }
      if (this.GetOpen() == false)
      {
        return false;
      }
      
      do
      {
        if (this.IsSeparator() == null)
        {
          return false;
        }

        if (!this.Separator)
        {
          string keyWord = this.GetKeywordFromList(refEntitiesKeyWords);
          if (keyWord != null)
          {
            switch (keyWord)
            {
              case IdfV40_KeyWords.Circle:
                Idf_Circle circle = GetCircle();
                if (circle == null)
                {
                  return false;
                }
                m_reader.RefEntitiesList.Add(circle);
                break;

              case IdfV40_KeyWords.Physical_Layer:
                // Physical layers may appear among the referenced entities as well as under
                // Phy_Layers.
                PhysicalLayer layer = GetPhysicalLayer();
                if (layer == null)
                {
                  return false;
                }
                m_reader.RefEntitiesList.Add(layer);
                break;


              case IdfV40_KeyWords.Polygon:
                Polygon polygon = GetPolygon();
                if (polygon == null)
                {
                  return false;
                }
                m_reader.RefEntitiesList.Add(polygon);
                break;


              case IdfV40_KeyWords.Polycurve_Area:
                PolycurveArea curveArea = GetPolycurveArea();
                if (curveArea == null)
                {
                  return false;
                }
                m_reader.RefEntitiesList.Add(curveArea);
                break;

              default:
                break;
            }  //switch
          }
          else
          {
            this.GetEnd();
          }
        }
      }  // More within Section
      while (this.Level > level);
      return true;
    } // Defines
    #endregion REFERENCED
  } // class
} // namespace
