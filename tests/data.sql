insert into Users values (1, 'ann@example.com', 'Ann', 'ann', 'ann.jpg'), (2, 'bob@example.com', 'Bob', 'bob', 'bob.jpg');
insert into UserWebURL values (1, 1, 'http://ann.example/');
insert into Project values (1, 1, 'Solar Lamp'), (2, 2, 'Tea Garden'), (3, 2, 'Kite Club'), (4, 2, 'Book Bus');
insert into ProjectBack values (1, 2, 1, 'Paid'), (2, 2, 1, 'Paid'), (3, 3, 1, 'Cancelled');
insert into Subscribe values (1, 3, 'ann@example.com'), (2, 4, 'ann@example.com');
insert into ProjectUpdate values (1, 2, 'Tea picked'), (2, 3, 'Kites flown'), (3, 4, 'Bus painted');
insert into ProjectComment values (1, 4, 'Lovely bus');
insert into Active values (1, 1, 1, 1, null, null), (2, 1, 2, 2, 1, null), (3, 1, 3, 4, null, 1), (4, 1, 4, 2, null, null), (5, 1, 4, 3, null, null);
insert into ProjectNoticeInfo values (1, 2, 1, 'Unread'), (2, 2, 1, 'Unread'), (3, 2, 2, 'Unread'), (4, 2, 3, 'Unread');
