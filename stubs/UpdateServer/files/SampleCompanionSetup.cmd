@echo off
echo This stands in for the SampleCompanion 2.0.0 installer and installs nothing.
pause
